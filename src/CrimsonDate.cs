/*
 * Supplies the current local and UTC time, and in the editor shifts both by a test offset kept as
 * text in a file under the user's Personal folder. The Set, Add and Reset methods write the new
 * offset to that file and reload it into cachedOffset; GetOffset reloads it while
 * offsetInitialized is false.
 */
using System;
using System.Globalization;
using System.IO;

public static class CrimsonDate
{
    public static DateTime Now
    {
        get
        {
            return GetTimeWithOffset(DateTime.Now);
        }
    }

    public static DateTime UtcNow
    {
        get
        {
            return GetTimeWithOffset(DateTime.UtcNow);
        }
    }

    private static bool offsetInitialized = false;
    private static TimeSpan cachedOffset = new TimeSpan();
    private static string path = CommonMethods.CombinePaths(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CrimsonDate.txt");

    private static TimeSpan CrimsonDateOffset
    {
        get
        {
            // No file means a zero offset; the text is parsed with the invariant culture, which
            // reads back the invariant format TimeSpan.ToString writes.
            return File.Exists(path) ? TimeSpan.Parse(File.ReadAllText(path), CultureInfo.InvariantCulture) : TimeSpan.FromHours(0);
        }

        set
        {
            File.WriteAllText(path, value.ToString());
        }
    }

    private static DateTime GetTimeWithOffset(DateTime time)
    {
        // Outside the editor the time is returned as is and the file is never read.
        return (!PlatformRecognition.IsEditor) ? time : time + GetOffset();
    }

    public static TimeSpan GetOffset()
    {
        if (!offsetInitialized)
        {
            RefreshCache();
        }

        return cachedOffset;
    }

    public static void AddToOffset(TimeSpan timeSpan)
    {
        SetOffset(GetOffset() + timeSpan);
    }

    public static void ResetOffset()
    {
        SetOffset(new TimeSpan());
    }

    /// <summary>
    /// Keeps the cached hours, minutes and seconds and replaces only the days: 2d 03:15:00 with
    /// SetOffsetDays(5) becomes 5d 03:15:00.
    /// </summary>
    public static void SetOffsetDays(int days)
    {
        SetOffset(new TimeSpan(days, cachedOffset.Hours, cachedOffset.Minutes, cachedOffset.Seconds));
    }

    public static void SetOffsetHours(int hours)
    {
        SetOffset(new TimeSpan(cachedOffset.Days, hours, cachedOffset.Minutes, cachedOffset.Seconds));
    }

    public static void SetOffsetMinutes(int minutes)
    {
        SetOffset(new TimeSpan(cachedOffset.Days, cachedOffset.Hours, minutes, cachedOffset.Seconds));
    }

    private static void SetOffset(TimeSpan offset)
    {
        CrimsonDateOffset = offset;
        RefreshCache();
    }

    private static void RefreshCache()
    {
        cachedOffset = CrimsonDateOffset;
    }
}
