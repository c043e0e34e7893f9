// Stand-in for SimpleJSON: a value node; every JSON value is kept as its text (null for a JSON null).
using System.Text.Json;

namespace SimpleJSON
{
    internal class JSONData : JSONNode
    {
        private readonly string value;

        public JSONData(string value)
        {
            this.value = value;
        }

        public override string Value => value;

        internal override bool IsNull => value == null;

        internal override void WriteTo(Utf8JsonWriter writer)
        {
            if (value == null)
            {
                writer.WriteNullValue();
            }
            else
            {
                writer.WriteStringValue(value);
            }
        }
    }
}
