using System.Collections.Generic;

namespace CA
{
    /// <summary>
    /// Base of every analytics category. The category, action and label names are the names of the
    /// classes given as type arguments.
    /// </summary>
    public class AnalyticsCategory<TCategory>
    {
        /// <summary>
        /// This is the type's short name, with no namespace. A class Shop gives "Shop", but a
        /// generic type keeps its arity suffix, as in "Shop`1".
        /// </summary>
        public static string CategoryName => typeof(TCategory).Name;

        public class AnalyticsAction<TAction>
        {
            public static string ActionName => typeof(TAction).Name;
        }

        public class AnalyticsLabel<TLabel>
        {
            public static string LabelName => typeof(TLabel).Name;
        }

        /// <summary>
        /// Builds the event parameters and hands them to the analytics hub. Without a hub (no global
        /// services) the event is dropped.
        /// </summary>
        public static class Analytics
        {
            public static void LogEvent(string category, string action)
            {
                LogEvent(category, action, null, null);
            }

            public static void LogEvent(string category, string action, string label)
            {
                LogEvent(category, action, label, null);
            }

            public static void LogEvent(string category, string action, int value)
            {
                // This overload never adds a label. The number goes under the key "value".
                var parameters = CreateParameters(category, action, null);
                parameters.Add("value", value);
                Send(parameters);
            }

            public static void LogEvent(string category, string action, Dictionary<string, object> data)
            {
                LogEvent(category, action, null, data);
            }

            /// <summary>
            /// The data is nested as one "data" entry and is not merged into the top-level keys.
            /// </summary>
            public static void LogEvent(string category, string action, string label, Dictionary<string, object> data)
            {
                var parameters = CreateParameters(category, action, label);
                if (data != null)
                {
                    parameters.Add("data", data);
                }
                Send(parameters);
            }

            public static void FlushAllEvents()
            {
                // Without a hub, flushing does nothing.
                if (CA.Instance != null)
                {
                    CA.Instance.FlushEvents();
                }
            }

            private static Dictionary<string, object> CreateParameters(string category, string action, string label)
            {
                // "category" and "action" are always present, even when null. "label" is added
                // only when it is not null.
                var parameters = new Dictionary<string, object>
                {
                    {"category", category},
                    {"action", action}
                };
                if (label != null)
                {
                    parameters.Add("label", label);
                }
                return parameters;
            }

            private static void Send(Dictionary<string, object> parameters)
            {
                if (CA.Instance != null)
                {
                    CA.Instance.LogEvent(parameters);
                }
            }
        }
    }
}
