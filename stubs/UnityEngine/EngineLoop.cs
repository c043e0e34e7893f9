// Stand-in for the Unity engine: EngineLoop (stand-in only), the player loop driven by the host. One
// RunFrame call runs one frame: pending Starts, Update, coroutines, LateUpdate, end-of-frame
// destruction, then a pending scene load.
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly Stopwatch s_Clock = new Stopwatch();
        private static double s_LastFrameSeconds = -1d;

        /// <summary>Frames run so far (the current frame's number while a frame runs).</summary>
        internal static int FrameCount { get; private set; }

        /// <summary>True while RunFrame is running (Destroy and LoadScene then wait for its end).</summary>
        internal static bool InFrame { get; private set; }

        /// <summary>
        /// Live root objects in creation order, DontDestroyOnLoad ones included (a snapshot).
        /// </summary>
        public static IEnumerable<GameObject> RootObjects
        {
            get { return Lifecycle.LiveRoots(); }
        }

        /// <summary>
        /// Runs one frame; deltaTime is the real time since the previous RunFrame() (0 the first time).
        /// </summary>
        public static void RunFrame()
        {
            if (!s_Clock.IsRunning)
            {
                s_Clock.Start();
            }

            double now = s_Clock.Elapsed.TotalSeconds;
            float delta = s_LastFrameSeconds < 0d ? 0f : (float)(now - s_LastFrameSeconds);
            s_LastFrameSeconds = now;
            RunFrame(delta);
        }

        /// <summary>
        /// Runs one frame with the given deltaTime (for tests).
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            InFrame = true;
            try
            {
                FrameCount++;
                Time.Advance(deltaTime);
                Input.BeginFrame();

                foreach (MonoBehaviour behaviour in Lifecycle.SnapshotBehaviours())
                {
                    if (!behaviour.m_Destroyed && behaviour.m_EnabledState && !behaviour.m_Started)
                    {
                        behaviour.m_Started = true;
                        MessageTable.Send(behaviour, MessageKind.Start);
                    }
                }

                SendToStarted(MessageKind.Update);
                CoroutineScheduler.RunPhase();
                SendToStarted(MessageKind.LateUpdate);

                Lifecycle.ProcessDestroyQueue();
                Input.EndFrame();
            }
            finally
            {
                InFrame = false;
            }

            SceneManager.LoadPendingScene();
        }

        private static void SendToStarted(MessageKind kind)
        {
            foreach (MonoBehaviour behaviour in Lifecycle.SnapshotBehaviours())
            {
                if (!behaviour.m_Destroyed && behaviour.m_EnabledState && behaviour.m_Started
                    && MessageTable.Has(behaviour, kind))
                {
                    MessageTable.Send(behaviour, kind);
                }
            }
        }

        /// <summary>
        /// Destroys every object (DontDestroyOnLoad ones too) with OnDisable/OnDestroy, then clears
        /// scene registrations, coroutines, the PlayerPrefs cache (not the file), input, time, the
        /// frame count and Application.QuitRequested.
        /// </summary>
        public static void Reset()
        {
            // While objects go, Destroy and LoadScene calls from their messages are only queued.
            InFrame = true;
            try
            {
                Lifecycle.DestroyRoots(true);
                Lifecycle.Clear();
            }
            finally
            {
                InFrame = false;
            }

            CoroutineScheduler.Clear();
            SceneManager.Clear();
            PlayerPrefs.ForgetCache();
            Input.Reset();
            Time.Reset();
            Application.ResetQuit();
            FrameCount = 0;
            s_Clock.Reset();
            s_LastFrameSeconds = -1d;
        }
    }
}
