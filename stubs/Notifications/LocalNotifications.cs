// Stand-in for the device's local notifications: nothing is shown, each scheduled notification is
// written to standard error.
using System;

namespace DeviceNotifications
{
    public static class LocalNotifications
    {
        public static void Schedule(string title, string body, int secondsFromNow)
        {
            Console.Error.WriteLine($"Local notification scheduled in {secondsFromNow} s: {title} | {body}");
        }
    }
}
