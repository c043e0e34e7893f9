// Stand-in for the Unity engine: Debug, the log. Each call writes one line to standard error
// (standard output belongs to the host).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Write(string.Empty, message);
        }

        public static void Log(object message, Object context)
        {
            Write(string.Empty, message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        /// <summary>
        /// Used by the engine for exceptions thrown by game code that it called (messages,
        /// coroutines): logged, and the engine carries on, like Unity.
        /// </summary>
        internal static void LogExceptionInternal(Exception exception)
        {
            Write("Exception: ", exception);
        }

        private static void Write(string prefix, object message)
        {
            Console.Error.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
        }
    }
}
