/*
 * Keeps a local copy of fetched remote values. SaveConfig copies every live Firebase Remote Config
 * key into a dictionary and writes it as JSON to a file under the persistent data path. GetValue
 * reads from that dictionary and loads the file on first use. The file stores an array under
 * CONFIG_KEY whose items each hold one key and one value.
 */
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;

namespace RV
{
    /// <summary>
    /// Responsible for proper setting values when RV is disabled or just inactive because remote config expired (so don't contain any value).
    /// </summary>
    public class RVConfig
    {
        private const string CONFIG_FILE = "RVConfig.dat";
        /// <summary>
        /// Starts empty and is filled either by SaveConfig or by Import.
        /// </summary>
        private static Dictionary<string, string> cachedConfig = new Dictionary<string, string>();
        
        private const string CONFIG_KEY = "CONFIG_KEY";
        private const string CONFIG_PAIR_KEY = "CONFIG_PAIR_KEY";
        private const string CONFIG_PAIR_KEY_KEY = "CONFIG_PAIR_KEY_KEY";
        private const string CONFIG_PAIR_VALUE_KEY = "CONFIG_PAIR_VALUE_KEY";

        /// <summary>
        /// Set only after a file was found and read, so while no file exists each GetValue call
        /// checks for it again.
        /// </summary>
        private static bool isImported = false;

        public static bool IsCachedConfig => FileExists();

        public static void SaveConfig()
        {
            // Does nothing unless live remote values were activated, so a failed fetch leaves the
            // file as it was.
            if (RVPlugin.Instance.IsRemoteConfig)
            {
                cachedConfig = new Dictionary<string, string>();
                foreach (var key in Firebase.RemoteConfig.FirebaseRemoteConfig.Keys)
                {
                    var value = Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue(key).StringValue;
                    cachedConfig.Add(key, value);
                }

                Export();
            }
        }

        public static string GetValue(string key)
        {
            if (!isImported)
            {
                Import();
            }

            // A missing key returns null, and RVData then substitutes the property's default
            // string for it.
            if (!cachedConfig.TryGetValue(key, out var value))
            {
                Debug.LogError("RVConfig. Bad key/missing value!");
            }

            return value;
        }

        /// <summary>
        /// Exporting to file
        /// </summary>
        private static void Export()
        {
            var content = new JSONClass();
            
            content[CONFIG_KEY] = new JSONArray();

            foreach (var key in cachedConfig.Keys)
            {
                content[CONFIG_KEY].AsArray.Add(ParseToJson(key));
            }
            
            File.WriteAllText(CommonMethods.CombinePaths(new[] { Application.persistentDataPath, CONFIG_FILE }), content.ToString());
        }

        /// <summary>
        /// Importing from existing file
        /// </summary>
        private static void Import()
        {
            if (FileExists())
            {
                try
                {
                    var root = JSON.Parse(File.ReadAllText(CommonMethods.CombinePaths(new[] { Application.persistentDataPath, CONFIG_FILE })));

                    if (root != null)
                    {
                        cachedConfig = new Dictionary<string, string>();

                        for (int i = 0; i < root[CONFIG_KEY].AsArray.Count; i++)
                        {
                            var key = root[CONFIG_KEY][i][CONFIG_PAIR_KEY_KEY];
                            var value = root[CONFIG_KEY][i][CONFIG_PAIR_VALUE_KEY];
                            // A duplicate key makes Add throw, which the catch below turns into an
                            // empty dictionary.
                            cachedConfig.Add(key, value);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // A corrupted or truncated file leaves no cached value, so reads take the defaults.
                    Debug.LogError($"RVConfig. Reading the cached config failed: {e.Message}");
                    cachedConfig = new Dictionary<string, string>();
                }

                // Also reached after the catch, so a bad file is not reread on every call.
                isImported = true;
            }
        }
        
        private static JSONNode ParseToJson(string key)
        {
            // One array item holds {CONFIG_PAIR_KEY_KEY: key, CONFIG_PAIR_VALUE_KEY: value},
            // matching what Import reads back.
            return new JSONClass()
            {
                [CONFIG_PAIR_KEY_KEY] = key,
                [CONFIG_PAIR_VALUE_KEY] = cachedConfig[key],
            };
        }
        
        /// <summary>
        /// Checks if export has been done in past
        /// </summary>
        private static bool FileExists()
        {
            return File.Exists(Path.Combine(Application.persistentDataPath, CONFIG_FILE));
        }
    }
}
