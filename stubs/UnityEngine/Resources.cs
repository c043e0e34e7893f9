// Stand-in for the Unity engine: Resources. An asset is a JSON file Resources/<name>.json beside the
// program (AppContext.BaseDirectory); Load creates the ScriptableObject and fills its serialized fields
// from it. Nothing is cached.
using System;
using System.IO;
using System.Text.Json;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// A new T (a ScriptableObject type) filled from Resources/&lt;path&gt;.json, or null when
        /// the file does not exist or T is not a ScriptableObject type.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!typeof(ScriptableObject).IsAssignableFrom(typeof(T)) || typeof(T).IsAbstract || !File.Exists(file))
            {
                return null;
            }

            T asset = (T)ObjectCloner.CreateInstance(typeof(T));
            asset.name = Path.GetFileName(path);
            JsonDocumentOptions options = new JsonDocumentOptions
            {
                AllowTrailingCommas = true,
                CommentHandling = JsonCommentHandling.Skip
            };

            using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file), options))
            {
                ResourceReader.Populate(asset, document.RootElement);
            }

            return asset;
        }
    }
}
