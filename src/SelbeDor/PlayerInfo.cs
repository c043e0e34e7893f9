/*
 * Logs player-lifetime events under the PlayerInfo category. Retention and SessionTime pass a
 * single int straight to Analytics.LogEvent, while Engagement puts a day number and a seconds
 * count into a dictionary.
 */
using System.Collections.Generic;

namespace SelbeDor
{
    public class PlayerInfo : CA.AnalyticsCategory<PlayerInfo>
    {
        public class Retention : AnalyticsAction<Retention>
        {
            public static void LogEvent(int daysCount)
            {
                Analytics.LogEvent(CategoryName, ActionName, daysCount);
            }
        }
        
        public class SessionTime : AnalyticsAction<SessionTime>
        {
            public static void LogEvent(int sessionTime)
            {
                Analytics.LogEvent(CategoryName, ActionName, sessionTime);
            }
        }
        
        public class Engagement : AnalyticsAction<Engagement>
        {
            /// <summary>
            /// Both ints are boxed under day and secondsSpentInDay, so day 3 with 540 seconds sends
            /// exactly those two fields; no range is checked here.
            /// </summary>
            public static void LogEvent(int day, int secondsSpentInDay)
            {
                Dictionary<string, object> data = new Dictionary<string, object>
                {
                    { "day", day },
                    { "secondsSpentInDay", secondsSpentInDay }
                };
                
                Analytics.LogEvent(CategoryName, ActionName, data);
            }
        }
    }
}
