// Stand-in for SimpleJSON: reads JSON text into a node tree through System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        /// <summary>
        /// Returns null when the text is not JSON.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            try
            {
                using (var document = JsonDocument.Parse(aJSON))
                {
                    return ToNode(document.RootElement);
                }
            }
            catch (JsonException)
            {
                // SimpleJSON's own parser throws on unbalanced brackets instead; here any text
                // that System.Text.Json rejects gives null.
                return null;
            }
        }

        private static JSONNode ToNode(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    var node = new JSONClass();
                    foreach (var property in element.EnumerateObject())
                    {
                        node[property.Name] = ToNode(property.Value);
                    }

                    return node;
                case JsonValueKind.Array:
                    var array = new JSONArray();
                    foreach (var item in element.EnumerateArray())
                    {
                        array.Add(ToNode(item));
                    }

                    return array;
                case JsonValueKind.String:
                    return new JSONData(element.GetString());
                case JsonValueKind.Null:
                    return new JSONData(null);
                default:
                    // Numbers and booleans keep their JSON text.
                    return new JSONData(element.GetRawText());
            }
        }
    }
}
