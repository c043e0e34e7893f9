using UnityEngine;

namespace RV
{
    /// <summary>
    /// Bridge that communicates between RV files and rest of game. Provides information from actively synced configuration from cloud.
    /// </summary>
    public class RVAccess
    {
        /// <summary>
        /// Returns the default before initialization, or when neither a fresh fetch nor a cache
        /// file exists. Otherwise it returns the cached value, falling back to the default when
        /// that is empty.
        /// </summary>
        public static RVData GetValue(string key, string defaultValue)
        {
            if (RVPlugin.Instance.IsInitialized)
            {
                if (RVPlugin.Instance.IsAnyRemoteConfigAvailable)
                {
                    // Reads from RVConfig's saved copy rather than from Firebase directly.
                    var value = RVConfig.GetValue(key);
                    return new RVData(value, defaultValue);
                }
                else
                {
                    return new RVData(defaultValue);
                }
            }
            else
            {
                Debug.LogError("RVAccess. Value reading before RV initialized. Fix request order!");
                return new RVData(defaultValue);
            }
        }
    }
}
