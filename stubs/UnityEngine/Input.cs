// Stand-in for the Unity engine: Input. Key presses come from the host through SimulateKeyDown.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_ThisFrame = new HashSet<KeyCode>();

        /// <summary>
        /// True during the one frame that follows a SimulateKeyDown of that key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return s_ThisFrame.Contains(key);
        }

        /// <summary>
        /// Stand-in only: the host presses a key; GetKeyDown reports it during the next frame.
        /// </summary>
        public static void SimulateKeyDown(KeyCode key)
        {
            s_Pending.Add(key);
        }

        internal static void BeginFrame()
        {
            s_ThisFrame = s_Pending;
            s_Pending = new HashSet<KeyCode>();
        }

        internal static void EndFrame()
        {
            s_ThisFrame.Clear();
        }

        internal static void Reset()
        {
            s_Pending.Clear();
            s_ThisFrame.Clear();
        }
    }
}
