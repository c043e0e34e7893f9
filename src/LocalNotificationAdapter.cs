using DeviceNotifications;

/// <summary>
/// Schedules the comeback notifications when the game is left.
/// </summary>
public class LocalNotificationAdapter : Singleton<LocalNotificationAdapter>
{
    private const string TITLE_TERM = "Notifications/comeback_title";
    private const string TEXT_TERM = "Notifications/comeback_text";

    /// <summary>
    /// One notification for each delay of RV.LocalNotificationSeconds, none while notifications
    /// are disabled.
    /// </summary>
    public void BeforeQuit()
    {
        if (!RV.RV.EnableNotifications)
        {
            return;
        }

        foreach (var seconds in RV.RV.LocalNotificationSeconds)
        {
            LocalNotifications.Schedule(TITLE_TERM, TEXT_TERM, seconds);
        }
    }
}
