// Stand-in for SimpleJSON: an array node, enumerable as its JSONNode elements.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONArray : JSONNode, IEnumerable
    {
        private readonly List<JSONNode> items = new List<JSONNode>();

        /// <summary>
        /// An index out of range gives a JSONMissing here; SimpleJSON gives a lazy creator that an
        /// assignment can fill.
        /// </summary>
        public override JSONNode this[int aIndex] => aIndex >= 0 && aIndex < items.Count ? items[aIndex] : new JSONMissing();

        public override int Count => items.Count;

        public override void Add(JSONNode aItem)
        {
            items.Add(aItem);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        internal override void WriteTo(Utf8JsonWriter writer)
        {
            writer.WriteStartArray();
            foreach (var item in items)
            {
                item.WriteTo(writer);
            }

            writer.WriteEndArray();
        }
    }
}
