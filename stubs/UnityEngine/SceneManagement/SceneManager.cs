// Stand-in for the Unity engine: SceneManager. A scene is a builder registered by the host (the
// stand-in for a scene file); loading one destroys the loaded scene's objects (not those marked
// DontDestroyOnLoad) and runs the builder.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
        private static string s_Pending;

        /// <summary>
        /// Stand-in only: registers (or replaces) the builder of a scene.
        /// </summary>
        public static void RegisterScene(string name, Action build)
        {
            s_Builders[name] = build;
        }

        /// <summary>
        /// Loads at the end of the current frame, or at once between frames. Throws for a name that
        /// has no registered builder.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (sceneName == null || !s_Builders.ContainsKey(sceneName))
            {
                throw new ArgumentException("Scene '" + sceneName + "' is not registered (SceneManager.RegisterScene).", nameof(sceneName));
            }

            if (EngineLoop.InFrame)
            {
                s_Pending = sceneName;
            }
            else
            {
                Load(sceneName);
            }
        }

        internal static void LoadPendingScene()
        {
            if (s_Pending != null)
            {
                string name = s_Pending;
                s_Pending = null;
                Load(name);
            }
        }

        internal static void Clear()
        {
            s_Builders.Clear();
            s_Pending = null;
        }

        private static void Load(string sceneName)
        {
            Lifecycle.DestroyRoots(false);
            s_Builders[sceneName]();
        }
    }
}
