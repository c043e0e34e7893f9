/*
 * Drives the remote-config fetch. On wake it starts a coroutine that, outside the editor, polls a
 * Firebase Remote Config fetch for up to 3 seconds and activates the result, then hands a deferred
 * analytics action to the global initializer. A second, delayed fetch with a 120-second limit can
 * be started and later cancelled. Fetch outcomes and the editor shortcut mark the plugin
 * initialized so RVAccess serves values, record whether live remote values are in use, and raise
 * OnRVDownloaded with the result.
 */
using System;
using System.Collections;
using SelbeDor;
using Firebase;
using Firebase.RemoteConfig;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace RV
{
    public class RVPlugin : Singleton<RVPlugin>
    {
        public event Action<bool> OnRVDownloaded;
        
        [SerializeField, Sirenix.OdinInspector.Required] private GlobalInitializer globalInitializer;
        
        private bool isInitialized = false;
        private bool isRemoteConfig = false;

        public bool IsInitialized => isInitialized;
        /// <summary>
        /// Also true when only the cached file exists, which makes RVAccess read RVConfig instead
        /// of the code defaults.
        /// </summary>
        public bool IsAnyRemoteConfigAvailable => isRemoteConfig || RVConfig.IsCachedConfig;
        public bool IsRemoteConfig => isRemoteConfig;
        
        /// <summary>
        /// A zero cache expiration asks for a fresh fetch instead of reusing recently fetched
        /// values.
        /// </summary>
        const float CONFIG_EXPIRATION_TIME_IN_SECONDS = 0f;
        const float FETCH_TIMEOUT = 3f;
        const float FETCH_TIMEOUT_LONGER = 120;
        
        private Coroutine downloadCoroutine;

        /// <summary>
        /// Replaced by the app-start paths with the analytics call for their outcome, and passed to
        /// globalInitializer.Init once the start-up fetch ends.
        /// </summary>
        private Action onGlobalSpawningEnd = () => { };

        protected override void Awakened()
        {
            StartCoroutine(FetchRemoteConfigOnAppStart());
        }

        public void DownloadDelayed()
        {
            downloadCoroutine = StartCoroutine(DownloadRV(OnTaskEndedDelayed, true, FETCH_TIMEOUT_LONGER));
        }

        public void DiscardDownloading()
        {
            // Only acts while a delayed download is running. The handle is cleared when the
            // download ends or is discarded.
            if (downloadCoroutine != null)
            {
                StopCoroutine(downloadCoroutine);
                downloadCoroutine = null;

                CallOnRVDownloadedAction(false);
                
                RVAnalytics.Delayed.FailedOnTutorialEnd.LogEvent();
            }
        }

        private IEnumerator DownloadRV(Action onEndAction, bool isDelayed, float timeout)
        {
            var fetchTask = FirebaseRemoteConfig.FetchAsync(TimeSpan.FromSeconds(CONFIG_EXPIRATION_TIME_IN_SECONDS));

            timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            
            // Polled once per frame until the task finishes or the time limit passes.
            while (!fetchTask.IsCanceled && !fetchTask.IsCompleted && !fetchTask.IsFaulted && timer.Elapsed.TotalSeconds < timeout)
            {
                yield return null;
            }

            // Judged by elapsed time alone, so a task that ends on the frame the limit passes
            // counts as a timeout.
            var wasTimeout = timer.Elapsed.TotalSeconds >= timeout;
            
            if (fetchTask.IsFaulted || fetchTask.IsCanceled || wasTimeout)
            {
                if (wasTimeout)
                {
                    if (isDelayed)
                    {
                        RVAnalytics.Delayed.FailedOnTimeout.LogEvent();
                    }
                    else
                    {
                        // At start-up the event is stored rather than logged, and is handed on to
                        // the global initializer later.
                        onGlobalSpawningEnd = () =>
                        {
                            RVAnalytics.OnAppStarted.FailedOnTimeout.LogEvent();
                        };
                    }
                }
                else if (isDelayed)
                {
                    RVAnalytics.Delayed.FailedOnFetch.LogEvent(FirebaseRemoteConfig.Info.LastFetchFailureReason.ToString());
                }
                else
                {
                    onGlobalSpawningEnd = () =>
                    {
                        RVAnalytics.OnAppStarted.FailedOnFetch.LogEvent(FirebaseRemoteConfig.Info.LastFetchFailureReason.ToString());
                    };
                }
                
                // Initialization is still marked, so RVAccess stops logging errors and serves
                // cached or default values.
                isRemoteConfig = false;
                OnInitialized();
                CallOnRVDownloadedAction(false);
            }
            else // success!
            {
                onEndAction.Invoke();
            }

            // Cleared on every outcome, so DiscardDownloading does nothing once the fetch has
            // ended.
            downloadCoroutine = null;
        }
        
        /// <summary>
        /// Shared by the success handlers, which log its elapsed milliseconds; each DownloadRV call
        /// replaces it.
        /// </summary>
        private System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();

        private IEnumerator FetchRemoteConfigOnAppStart()
        {
            if (!PlatformRecognition.IsEditor)
            {
                // Yielding the nested coroutine waits until it finishes, timeout included.
                yield return DownloadRV(OnTaskEndedFromAppStart, false, FETCH_TIMEOUT);
            }
            else // if in editor, just stop
            {
                OnInitialized();
                CallOnRVDownloadedAction(false);
            }
            
            // Waits one more frame before starting the global initializer.
            yield return null;
            
            globalInitializer.Init(onGlobalSpawningEnd);
        }

        private void CallOnRVDownloadedAction(bool value)
        {
            if (OnRVDownloaded != null)
            {
                OnRVDownloaded.Invoke(value);
            }
        }
        

        private void OnTaskEndedFromAppStart()
        {
            if (FirebaseRemoteConfig.ActivateFetched())
            {
                // Set before SaveConfig, which writes the cache only when IsRemoteConfig is true.
                isRemoteConfig = true;
                
                onGlobalSpawningEnd = () =>
                {
                    RVAnalytics.OnAppStarted.Success.LogEvent((int)timer.Elapsed.TotalMilliseconds);
                };
                
                RVConfig.SaveConfig();
                CallOnRVDownloadedAction(true);
            }
            else
            {
                isRemoteConfig = false;
                
                onGlobalSpawningEnd = () =>
                {
                    RVAnalytics.OnAppStarted.FailedOnActivate.LogEvent(FirebaseRemoteConfig.Info.LastFetchFailureReason.ToString());
                };
                
                CallOnRVDownloadedAction(false);
            }

            OnInitialized();
        }
        
        private void OnTaskEndedDelayed()
        {
            if (FirebaseRemoteConfig.ActivateFetched())
            {
                isRemoteConfig = true;
                
                // Logged right away, unlike the app-start path, with the time elapsed since the
                // fetch began.
                RVAnalytics.Delayed.Success.LogEvent((int)timer.Elapsed.TotalMilliseconds);
                
                RVConfig.SaveConfig();
                CallOnRVDownloadedAction(true);
            }
            else
            {
                isRemoteConfig = false;
                
                RVAnalytics.Delayed.FailedOnActivate.LogEvent(FirebaseRemoteConfig.Info.LastFetchFailureReason.ToString());
                
                CallOnRVDownloadedAction(false);
            }

            OnInitialized();
        }

        private void OnInitialized()
        {
            isInitialized = true;
        }
    }
}
