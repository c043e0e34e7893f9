// Stand-in for SimpleJSON: what an absent key or index reads as.
using System.Text.Json;

namespace SimpleJSON
{
    internal class JSONMissing : JSONNode
    {
        // Loops over an absent array see no elements.
        public override JSONArray AsArray => new JSONArray();

        internal override bool IsNull => true;

        internal override void WriteTo(Utf8JsonWriter writer)
        {
            writer.WriteNullValue();
        }
    }
}
