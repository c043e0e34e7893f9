using System;
using System.Globalization;

using IdleSpaceUI;
using UnityEngine;

/// <summary>
/// Settings and flags of this device, kept in PlayerPrefs. ApplicationComeback and SkipTime live
/// only while the game runs.
/// </summary>
public static class DeviceData
{
    /// <summary>
    /// These two properties are not stored in PlayerPrefs and reset when the game starts.
    /// </summary>
    public static bool ApplicationComeback { get; set; }

    /// <summary>
    /// Seconds to add to the next income tick.
    /// </summary>
    public static double SkipTime { get; set; }

    public static bool Music
    {
        // Music and SFX are on until the player turns them off.
        get { return GetBool(nameof(Music), true); }
        set { SetBool(nameof(Music), value); }
    }

    public static bool SFX
    {
        get { return GetBool(nameof(SFX), true); }
        set { SetBool(nameof(SFX), value); }
    }

    public static bool IsGDPRAccepted
    {
        get { return GetBool(nameof(IsGDPRAccepted), false); }
        set { SetBool(nameof(IsGDPRAccepted), value); }
    }

    public static bool IsFirstGameRun
    {
        get { return GetBool(nameof(IsFirstGameRun), true); }
        set { SetBool(nameof(IsFirstGameRun), value); }
    }

    public static bool WelcomePopup
    {
        get { return GetBool(nameof(WelcomePopup), true); }
        set { SetBool(nameof(WelcomePopup), value); }
    }

    public static bool TutorialCompleted
    {
        get { return GetBool(nameof(TutorialCompleted), false); }
        set { SetBool(nameof(TutorialCompleted), value); }
    }

    public static int TutorialPartReached
    {
        get { return PlayerPrefs.GetInt(nameof(TutorialPartReached), 0); }
        set { PlayerPrefs.SetInt(nameof(TutorialPartReached), value); }
    }

    public static bool WasGameRatedByUser
    {
        get { return GetBool(nameof(WasGameRatedByUser), false); }
        set { SetBool(nameof(WasGameRatedByUser), value); }
    }

    public static bool FirstBuildingUpgradeAfterWorldAdvance
    {
        get { return GetBool(nameof(FirstBuildingUpgradeAfterWorldAdvance), false); }
        set { SetBool(nameof(FirstBuildingUpgradeAfterWorldAdvance), value); }
    }

    /// <summary>
    /// "buildingID,levels" of the building bought last; empty before any purchase.
    /// </summary>
    public static string BuildingProgressTracker
    {
        get { return PlayerPrefs.GetString(nameof(BuildingProgressTracker), string.Empty); }
        set { PlayerPrefs.SetString(nameof(BuildingProgressTracker), value); }
    }

    public static BookmarkType CurrentBookmark
    {
        // Until the first write, the default comes from CommonSettings. The bookmark is stored as
        // the enum's int.
        get { return (BookmarkType)PlayerPrefs.GetInt(nameof(CurrentBookmark), (int)DBs.CommonSettings.DefaultBookmark); }
        set { PlayerPrefs.SetInt(nameof(CurrentBookmark), (int)value); }
    }

    /// <summary>
    /// Set to the time of the first read on this device.
    /// </summary>
    public static DateTime InstallTime
    {
        get
        {
            if (!PlayerPrefs.HasKey(nameof(InstallTime)))
            {
                // The first read stores the current time through the setter. The value returned is
                // then the parsed round trip, and the MinValue default is never reached.
                InstallTime = CrimsonDate.UtcNow;
            }

            return GetDateTime(nameof(InstallTime), DateTime.MinValue);
        }
        set { SetDateTime(nameof(InstallTime), value); }
    }

    public static DateTime LastDailyGiftTime
    {
        get { return GetDateTime(nameof(LastDailyGiftTime), DateTime.MinValue); }
        set { SetDateTime(nameof(LastDailyGiftTime), value); }
    }

    public static DateTime SpeedUpCollectedTime
    {
        get { return GetDateTime(nameof(SpeedUpCollectedTime), DateTime.MinValue); }
        set { SetDateTime(nameof(SpeedUpCollectedTime), value); }
    }

    public static DateTime SpeedUpDisplayedTime
    {
        get { return GetDateTime(nameof(SpeedUpDisplayedTime), DateTime.MinValue); }
        set { SetDateTime(nameof(SpeedUpDisplayedTime), value); }
    }

    /// <summary>
    /// Until the popup was first shown the delay counts from the install.
    /// </summary>
    public static DateTime LastRateUsPopup
    {
        // On a device with no key this reads InstallTime, which may store the install time as a
        // side effect.
        get { return GetDateTime(nameof(LastRateUsPopup), InstallTime); }
        set { SetDateTime(nameof(LastRateUsPopup), value); }
    }

    public static bool ShouldDisplayRateUsPopUp
    {
        get
        {
            // The delay is in seconds. With a delay of 86400, the popup is due one day after the
            // last popup, or after the install.
            return !WasGameRatedByUser
                && (CrimsonDate.UtcNow - LastRateUsPopup).TotalSeconds >= DBs.CommonSettings.DelayBetweenRateUsPopups;
        }
    }

    private static bool GetBool(string key, bool defaultValue)
    {
        // Any stored value other than 1 reads as false.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    private static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    private static DateTime GetDateTime(string key, DateTime defaultValue)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            return defaultValue;
        }

        // RoundtripKind keeps the stored Kind, so a UTC time reads back as UTC.
        return DateTime.Parse(PlayerPrefs.GetString(key), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
    }

    private static void SetDateTime(string key, DateTime value)
    {
        // The "o" format with the invariant culture gives the same text on every device locale.
        PlayerPrefs.SetString(key, value.ToString("o", CultureInfo.InvariantCulture));
    }
}
