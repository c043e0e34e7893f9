/*
 * Logs labeled events under the RVAnalytics category in two parallel action groups, Delayed and
 * OnAppStarted. Each group nests a Success label carrying fetchTime, plus failure labels for
 * fetch, activate and timeout, and Delayed also has FailedOnTutorialEnd. Every LogEvent passes
 * CategoryName, ActionName and LabelName, adding a one-field dictionary where the event has data.
 * Nested types with the same name under the two actions are separate classes, so callers pick the
 * action first, as in RVAnalytics.Delayed.Success.
 */
using System.Collections.Generic;

namespace SelbeDor
{
    public class RVAnalytics : CA.AnalyticsCategory<RVAnalytics>
    {
        public class Delayed : AnalyticsAction<Delayed>
        {
            public class Success : AnalyticsLabel<Success>
            {
                /// <summary>
                /// fetchTime is sent as the int it arrives as; no unit conversion or range check
                /// happens here.
                /// </summary>
                public static void LogEvent(int fetchTime)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"fetchTime", fetchTime}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                }
            }
            
            public class FailedOnFetch : AnalyticsLabel<FailedOnFetch>
            {
                public static void LogEvent(string lastFetchFailureReason)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"lastFetchFailureReason", lastFetchFailureReason}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                }
            }
            
            public class FailedOnActivate : AnalyticsLabel<FailedOnActivate>
            {
                /// <summary>
                /// FailedOnActivate uses the same key, lastFetchFailureReason, as FailedOnFetch, so
                /// only the label tells the two events apart.
                /// </summary>
                public static void LogEvent(string lastFetchFailureReason)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"lastFetchFailureReason", lastFetchFailureReason}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                }
            }
            
            public class FailedOnTimeout : AnalyticsLabel<FailedOnTimeout>
            {
                /// <summary>
                /// Sends no dictionary, only the category, action and label names.
                /// </summary>
                public static void LogEvent()
                {
                    Analytics.LogEvent(CategoryName, ActionName, LabelName);
                }
            }
            
            public class FailedOnTutorialEnd : AnalyticsLabel<FailedOnTutorialEnd>
            {
                /// <summary>
                /// This label exists only under Delayed; OnAppStarted has no counterpart.
                /// </summary>
                public static void LogEvent()
                {
                    Analytics.LogEvent(CategoryName, ActionName, LabelName);
                }
            }
        }
        

        public class OnAppStarted : AnalyticsAction<OnAppStarted>
        {
            public class Success : AnalyticsLabel<Success>
            {
                /// <summary>
                /// Sends the same fetchTime field as Delayed.Success, so the action name is what
                /// separates the two in the logged event.
                /// </summary>
                public static void LogEvent(int fetchTime)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"fetchTime", fetchTime}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                }
            }
            
            public class FailedOnFetch : AnalyticsLabel<FailedOnFetch>
            {
                public static void LogEvent(string lastFetchFailureReason)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"lastFetchFailureReason", lastFetchFailureReason}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                }
            }
            
            public class FailedOnActivate : AnalyticsLabel<FailedOnActivate>
            {
                /// <summary>
                /// Like its Delayed counterpart, this label shares the lastFetchFailureReason key
                /// with FailedOnFetch, so the label name separates them.
                /// </summary>
                public static void LogEvent(string lastFetchFailureReason)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"lastFetchFailureReason", lastFetchFailureReason}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                }
            }
            
            public class FailedOnTimeout : AnalyticsLabel<FailedOnTimeout>
            {
                public static void LogEvent()
                {
                    Analytics.LogEvent(CategoryName, ActionName, LabelName);
                }
            }
        }
    }
}
