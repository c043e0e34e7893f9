// Stand-in for SimpleJSON: an object node; keys keep the order they were first set in.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONClass : JSONNode
    {
        private readonly OrderedDictionary<string, JSONNode> children = new OrderedDictionary<string, JSONNode>();

        /// <summary>
        /// Assigning through an absent key, as node["a"]["b"] = x, is dropped here; SimpleJSON's
        /// lazy creator would create "a".
        /// </summary>
        public override JSONNode this[string aKey]
        {
            get { return children.TryGetValue(aKey, out var node) ? node : new JSONMissing(); }
            set { children[aKey] = value; }
        }

        public override int Count => children.Count;

        public override List<string> GetKeys()
        {
            return new List<string>(children.Keys);
        }

        internal override void WriteTo(Utf8JsonWriter writer)
        {
            writer.WriteStartObject();
            foreach (var child in children)
            {
                writer.WritePropertyName(child.Key);
                child.Value.WriteTo(writer);
            }

            writer.WriteEndObject();
        }
    }
}
