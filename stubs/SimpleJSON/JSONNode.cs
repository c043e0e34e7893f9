// Stand-in for SimpleJSON (old API with JSONClass): a JSON tree whose values are kept as strings;
// parsing and writing are handed to System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
    public abstract class JSONNode
    {
        // An absent key or index reads as a node that equals null and whose Value is "".
        public virtual JSONNode this[int aIndex] => new JSONMissing();

        public virtual JSONNode this[string aKey]
        {
            get { return new JSONMissing(); }
            set { }
        }

        public virtual string Value => "";

        public virtual int Count => 0;

        public virtual JSONArray AsArray => this as JSONArray;

        public int AsInt => int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : 0;

        public double AsDouble => double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : 0;

        public float AsFloat => float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : 0;

        /// <summary>
        /// Text other than true or false, such as "1", gives false here; SimpleJSON gives true for
        /// any non-empty text that does not parse.
        /// </summary>
        public bool AsBool => bool.TryParse(Value, out var result) && result;

        // A missing node or a JSON null.
        internal virtual bool IsNull => false;

        public virtual void Add(JSONNode aItem)
        {
        }

        public virtual List<string> GetKeys()
        {
            return new List<string>();
        }

        internal abstract void WriteTo(Utf8JsonWriter writer);

        public override string ToString()
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream))
                {
                    WriteTo(writer);
                }

                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public override bool Equals(object obj)
        {
            return this == obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static implicit operator JSONNode(string s)
        {
            return new JSONData(s);
        }

        public static implicit operator string(JSONNode d)
        {
            return d == null ? null : d.Value;
        }

        public static bool operator ==(JSONNode a, object b)
        {
            var aIsNull = a is null || a.IsNull;
            var bIsNull = b is null || (b is JSONNode node && node.IsNull);

            if (aIsNull || bIsNull)
            {
                return aIsNull && bIsNull;
            }

            return ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b)
        {
            return !(a == b);
        }
    }
}
