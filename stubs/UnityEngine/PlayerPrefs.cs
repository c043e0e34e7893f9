// Stand-in for the Unity engine: PlayerPrefs, int/float/string values by key, kept in memory and in
// PlayerPrefs.json in Application.persistentDataPath (read on first use, written on Save and on
// Application.Quit).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, which keeps preferences in a platform store such as the Windows registry, this
    /// stub keeps them in a JSON file; it also lacks Unity's DeleteKey and one-argument GetInt.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";

        /// <summary>Each value is an int, a float or a string.</summary>
        private static Dictionary<string, object> s_Values;

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Values.TryGetValue(key, out object value) && value is float number ? number : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? string.Empty;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Writes every value to PlayerPrefs.json: {"ints": {...}, "floats": {...}, "strings": {...}}.
        /// </summary>
        public static void Save()
        {
            Dictionary<string, object> values = Values;
            string path = FilePath;
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
                {
                    writer.WriteStartObject();
                    WriteSection(writer, values, "ints", typeof(int));
                    WriteSection(writer, values, "floats", typeof(float));
                    WriteSection(writer, values, "strings", typeof(string));
                    writer.WriteEndObject();
                }

                File.WriteAllBytes(path, stream.ToArray());
            }
        }

        internal static void ForgetCache()
        {
            s_Values = null;
        }

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, FileName); }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = Load();
                }

                return s_Values;
            }
        }

        private static void WriteSection(Utf8JsonWriter writer, Dictionary<string, object> values, string section, Type type)
        {
            writer.WriteStartObject(section);
            foreach (KeyValuePair<string, object> pair in values)
            {
                if (pair.Value.GetType() != type)
                {
                    continue;
                }

                if (pair.Value is int number)
                {
                    writer.WriteNumber(pair.Key, number);
                }
                else if (pair.Value is float real)
                {
                    writer.WriteNumber(pair.Key, real);
                }
                else
                {
                    writer.WriteString(pair.Key, (string)pair.Value);
                }
            }

            writer.WriteEndObject();
        }

        private static Dictionary<string, object> Load()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            string path = FilePath;
            if (!File.Exists(path))
            {
                return values;
            }

            using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(path)))
            {
                JsonElement root = document.RootElement;
                if (root.TryGetProperty("ints", out JsonElement ints))
                {
                    foreach (JsonProperty property in ints.EnumerateObject())
                    {
                        values[property.Name] = property.Value.GetInt32();
                    }
                }

                if (root.TryGetProperty("floats", out JsonElement floats))
                {
                    foreach (JsonProperty property in floats.EnumerateObject())
                    {
                        values[property.Name] = property.Value.GetSingle();
                    }
                }

                if (root.TryGetProperty("strings", out JsonElement strings))
                {
                    foreach (JsonProperty property in strings.EnumerateObject())
                    {
                        values[property.Name] = property.Value.GetString() ?? string.Empty;
                    }
                }
            }

            return values;
        }
    }
}
