using System.Collections.Generic;
using AnalyticsBackend;

namespace CA
{
    /// <summary>
    /// Analytics hub: the events of every category reach the backend through it.
    /// </summary>
    public class CA : Singleton<CA>
    {
        public enum LogTransactionType
        {
            InApp
        }

        private IAnalyticsAdapter adapter;

        /// <summary>
        /// The adapter exists only after this runs, so no other member may be called before
        /// Awakened.
        /// </summary>
        protected override void Awakened()
        {
            adapter = new FileAnalyticsAdapter();
            adapter.Init();
        }

        public void SetOptOut(bool optOut)
        {
            adapter.SetOptOut(optOut);
        }

        public void BeforeQuit()
        {
            adapter.BeforeQuit();
        }

        /// <summary>
        /// This is internal, so events reach it only through AnalyticsCategory.Analytics.
        /// </summary>
        internal void LogEvent(Dictionary<string, object> parameters)
        {
            adapter.LogEvent(parameters);
        }

        internal void FlushEvents()
        {
            adapter.FlushEvents();
        }
    }
}
