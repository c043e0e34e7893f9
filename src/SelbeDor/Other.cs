/*
 * Declares static entry points for app-wide analytics events, grouped as nested types under the
 * Other category. Each action type, and each label type nested in an action, has a static LogEvent
 * method. That method puts its arguments into a string-keyed dictionary (or passes a single
 * number, or nothing) and hands them to Analytics.LogEvent with CategoryName, ActionName and,
 * where the event has one, LabelName. No state is kept between calls; callers reach an event by
 * its nesting path, such as Other.FileValidation.FileNotInJson.LogEvent. Only the TempError labels
 * also call Analytics.FlushAllEvents after logging.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

#pragma warning disable CS0618 // Type or member is obsolete

namespace SelbeDor
{
    /// <summary>
    /// The class has no members of its own, only the nested types and what it inherits, so every
    /// event in this category is reached through a nested type.
    /// </summary>
    public class Other : CA.AnalyticsCategory<Other>
    {
        public class AppsFlyer : AnalyticsAction<AppsFlyer>
        {
            public class CallbackArrived : AnalyticsLabel<CallbackArrived>
            {
                /// <summary>
                /// Both strings go in as given, with no trimming or length check here, and
                /// Dictionary accepts null values, so null arguments are not rejected.
                /// </summary>
                public static void LogEvent(string messageName, string response)
                {
                    // Collection initializers call Add, so listing the same key twice would throw
                    // ArgumentException each time the event fires, before Analytics.LogEvent is
                    // reached.
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"messageName", messageName},
                        {"response", response}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                }
            }
        }
        
        public class TempError : AnalyticsAction<TempError>
        {
            public class ICloudException : AnalyticsLabel<ICloudException>
            {
                public static void LogEvent(string exceptionMessage)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"exceptionMessage", exceptionMessage}
                    };
                    
                    // All three TempError labels call FlushAllEvents after their LogEvent call, in
                    // this order; no other event in the file flushes.
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                    Analytics.FlushAllEvents();
                }
            }
            
            public class GraphicsFastAndroid5 : AnalyticsLabel<GraphicsFastAndroid5>
            {
                /// <summary>
                /// The shaderLevel int is boxed into the object-valued dictionary under the key
                /// graphicShaderLevel, so the parameter and the field have different names.
                /// </summary>
                public static void LogEvent(string graphicCard, int shaderLevel)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"graphicCard", graphicCard},
                        {"graphicShaderLevel", shaderLevel}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                    Analytics.FlushAllEvents();
                }
            }
            
            public class GraphicsSlowAndroid5 : AnalyticsLabel<GraphicsSlowAndroid5>
            {
                /// <summary>
                /// This label sends the same graphicCard and graphicShaderLevel fields as
                /// GraphicsFastAndroid5, plus errorMessage, and the label name separates the two.
                /// </summary>
                public static void LogEvent(string errorMessage, string graphicCard, int shaderLevel)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"errorMessage", errorMessage},
                        {"graphicCard", graphicCard},
                        {"graphicShaderLevel", shaderLevel}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                    Analytics.FlushAllEvents();
                }
            }
        }
        
        public class InstalledAppsReporter : AnalyticsAction<InstalledAppsReporter>
        {
            /// <summary>
            /// This action has no label level, so the overload used takes the data straight after
            /// ActionName, and each call logs one bundle ID.
            /// </summary>
            public static void LogEvent(string appBundleID)
            {
                Dictionary<string, object> data = new Dictionary<string, object>()
                {
                    {"appBundleID", appBundleID}
                };
                   
                Analytics.LogEvent(CategoryName, ActionName, data);
            }
        }
        
        public class MicroAnalyticsEventsDropped : AnalyticsAction<MicroAnalyticsEventsDropped>
        {
            /// <summary>
            /// The count goes in as the numeric argument rather than in a dictionary; for example,
            /// LogEvent(12) hands 12 to the int overload with the two names.
            /// </summary>
            public static void LogEvent(int eventsDroppedCount)
            {
                Analytics.LogEvent(CategoryName, ActionName, eventsDroppedCount);
            }
        }
        
        public class ScenesDirectorBlockingTasksTimeout : AnalyticsAction<ScenesDirectorBlockingTasksTimeout>
        {
            /// <summary>
            /// The float is boxed under waitTime as received; nothing here converts its unit or
            /// checks its range.
            /// </summary>
            public static void LogEvent(float waitTime)
            {
                var data = new Dictionary<string, object>()
                {
                    {"waitTime", waitTime}
                };
                
                Analytics.LogEvent(CategoryName, ActionName, data);
            }
        }
        
        /// <summary>
        /// Maximized and Minimized send no data, so only their label names tell the two focus
        /// changes apart.
        /// </summary>
        public class AppFocus : AnalyticsAction<AppFocus>
        {
            public class Maximized : AnalyticsLabel<Maximized>
            {
                public static void LogEvent()
                {
                    Analytics.LogEvent(CategoryName, ActionName, LabelName);
                }
            }

            public class Minimized : AnalyticsLabel<Minimized>
            {
                public static void LogEvent()
                {
                    Analytics.LogEvent(CategoryName, ActionName, LabelName);
                }
            }
        }
        
        
        public class GlobalInitializer : AnalyticsAction<GlobalInitializer>
        {
            public class InitializationFailed : AnalyticsLabel<InitializationFailed>
            {
                /// <summary>
                /// The parameter called name is stored under the key globalName; the trailing comma
                /// in the initializer is legal C#.
                /// </summary>
                public static void LogEvent(string name)
                {
                    var data = new Dictionary<string, object>
                    {
                        {"globalName", name},
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                }
            }
        }
        
        /// <summary>
        /// Logs only the category and action, with neither a label nor data, the fewest arguments
        /// any call in this file passes.
        /// </summary>
        public class Test : AnalyticsAction<Test>
        {
            public static void LogEvent()
            {
                Analytics.LogEvent(CategoryName, ActionName);
            }
        }
        
        public class FileValidation : AnalyticsAction<FileValidation>
        {
            /// <summary>
            /// FileErrorEmpty, FailedToValidateCRC and JsonParseProblem leave out LabelName, so their
            /// data fields tell them apart in reports; the two labels with the same fields send it.
            /// </summary>
            public class FileErrorEmpty : AnalyticsLabel<FileErrorEmpty>
            {
                /// <summary>
                /// A dataLength of zero is logged like any other value, since nothing here checks
                /// it.
                /// </summary>
                public static void LogEvent(string relativePath, bool isFromDisk, int dataLength)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"relativePath", relativePath},
                        {"isFromDisk", isFromDisk},
                        {"dataLength", dataLength}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, data);
                }
            }
            
            public class FailedToValidateCRC : AnalyticsLabel<FailedToValidateCRC>
            {
                /// <summary>
                /// Both CRC values arrive as strings and are sent side by side, so crcFromFile can
                /// be compared with crcFromJson in the logged event.
                /// </summary>
                public static void LogEvent(string relativePath, bool isFromDisk, string crcFromFile, string crcFromJson)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"relativePath", relativePath},
                        {"isFromDisk", isFromDisk},
                        {"crcFromFile", crcFromFile},
                        {"crcFromJson", crcFromJson}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, data);
                }
            }
            
            /// <summary>
            /// This label and FileNotInJson send the same relativePath and isFromDisk fields, so each
            /// sends its LabelName too.
            /// </summary>
            public class JsonNotDownloadedYetHarmless : AnalyticsLabel<JsonNotDownloadedYetHarmless>
            {
                public static void LogEvent(string relativePath, bool isFromDisk)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"relativePath", relativePath},
                        {"isFromDisk", isFromDisk}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                }
            }
            
            public class FileNotInJson : AnalyticsLabel<FileNotInJson>
            {
                public static void LogEvent(string relativePath, bool isFromDisk)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"relativePath", relativePath},
                        {"isFromDisk", isFromDisk}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                }
            }

            public class JsonParseProblem : AnalyticsLabel<JsonParseProblem>
            {
                /// <summary>
                /// Unlike the other FileValidation events, this one sends no relativePath or
                /// isFromDisk; the source is recorded under the key from.
                /// </summary>
                public static void LogEvent(string from, string errorMessage)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"from", from},
                        {"errorMessage", errorMessage}
                    };
                    
                    Analytics.LogEvent(CategoryName, ActionName, data);
                }
            }
        }
    }
}
