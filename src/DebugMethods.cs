using System;
using UnityEngine;

public static class DebugMethods
{
    /// <summary>
    /// The skipped seconds are consumed by the income calculator on its next tick.
    /// </summary>
    public static void SkipTime(int hours)
    {
        DeviceData.SkipTime += TimeSpan.FromHours(hours).TotalSeconds;
    }

    public static void RemovePrefs()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }
}
