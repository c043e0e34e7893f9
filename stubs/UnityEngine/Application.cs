// Stand-in for the Unity engine: Application. Settings come from environment variables:
// PERSISTENT_DATA_PATH (default <user home>/.idle-game) and UNITY_PLATFORM (a RuntimePlatform name,
// default LinuxPlayer).
using System;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Application
    {
        private const string PersistentDataPathVariable = "PERSISTENT_DATA_PATH";
        private const string PlatformVariable = "UNITY_PLATFORM";

        private static bool s_Quitting;

        /// <summary>Raised first by Quit.</summary>
        public static event Action quitting;

        /// <summary>
        /// Stand-in only: set by Quit, so the host knows to end.
        /// </summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>Kept only (Unity's default is -1).</summary>
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// $PERSISTENT_DATA_PATH, or &lt;user home&gt;/.idle-game; the folder is created if missing.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(PersistentDataPathVariable);
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".idle-game");
                }

                path = Path.GetFullPath(path);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// $UNITY_PLATFORM parsed as a RuntimePlatform name, or LinuxPlayer when it is not set.
        /// </summary>
        public static RuntimePlatform platform
        {
            get
            {
                string value = Environment.GetEnvironmentVariable(PlatformVariable);
                if (string.IsNullOrEmpty(value))
                {
                    return RuntimePlatform.LinuxPlayer;
                }

                return Enum.Parse<RuntimePlatform>(value, true);
            }
        }

        /// <summary>
        /// Prints "Open URL: &lt;url&gt;" to standard output.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("Open URL: " + url);
        }

        /// <summary>
        /// Raises quitting, calls OnApplicationQuit on every live script, saves PlayerPrefs and sets
        /// QuitRequested. Later calls do nothing until EngineLoop.Reset.
        /// </summary>
        public static void Quit()
        {
            if (s_Quitting)
            {
                return;
            }

            s_Quitting = true;
            Action handlers = quitting;
            if (handlers != null)
            {
                foreach (Action handler in handlers.GetInvocationList())
                {
                    try
                    {
                        handler();
                    }
                    catch (Exception exception)
                    {
                        Debug.LogExceptionInternal(exception);
                    }
                }
            }

            Lifecycle.InvokeOnAllBehaviours(MessageKind.OnApplicationQuit);
            PlayerPrefs.Save();
            QuitRequested = true;
        }

        internal static void ResetQuit()
        {
            s_Quitting = false;
            QuitRequested = false;
        }
    }
}
