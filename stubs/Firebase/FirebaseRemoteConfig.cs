// Stand-in for Firebase Remote Config (legacy static API): the remote config server is the JSON file
// named by the environment variable REMOTE_CONFIG_FILE, an object of string keys to values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public static class FirebaseRemoteConfig
    {
        private const string CONFIG_FILE_VARIABLE = "REMOTE_CONFIG_FILE";

        private static Dictionary<string, string> activeValues = new Dictionary<string, string>();
        // Null while no fetched values wait for activation.
        private static Dictionary<string, string> fetchedValues;

        public static ConfigInfo Info { get; } = new ConfigInfo();

        public static IEnumerable<string> Keys => activeValues.Keys;

        /// <summary>
        /// Reads the file at once, so the task is already complete (or faulted) when it is returned.
        /// </summary>
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            var path = Environment.GetEnvironmentVariable(CONFIG_FILE_VARIABLE);
            if (string.IsNullOrEmpty(path))
            {
                Info.LastFetchFailureReason = FetchFailureReason.Error;
                return Task.FromException(new InvalidOperationException($"{CONFIG_FILE_VARIABLE} is not set"));
            }

            try
            {
                var values = new Dictionary<string, string>();
                using (var document = JsonDocument.Parse(File.ReadAllText(path)))
                {
                    foreach (var property in document.RootElement.EnumerateObject())
                    {
                        // Strings give their text, other values their JSON text.
                        values[property.Name] = property.Value.ValueKind == JsonValueKind.String
                            ? property.Value.GetString()
                            : property.Value.GetRawText();
                    }
                }

                fetchedValues = values;
                return Task.CompletedTask;
            }
            catch (Exception e)
            {
                Info.LastFetchFailureReason = FetchFailureReason.Error;
                return Task.FromException(e);
            }
        }

        public static bool ActivateFetched()
        {
            if (fetchedValues == null)
            {
                return false;
            }

            activeValues = fetchedValues;
            fetchedValues = null;
            return true;
        }

        public static ConfigValue GetValue(string key)
        {
            return new ConfigValue(activeValues.TryGetValue(key, out var value) ? value : "");
        }
    }
}
