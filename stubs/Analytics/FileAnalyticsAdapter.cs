// Stand-in for the analytics backend behind IAnalyticsAdapter: every event is appended as one JSON
// line to Analytics.jsonl in Application.persistentDataPath; nothing is written while opted out.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace AnalyticsBackend
{
    public class FileAnalyticsAdapter : IAnalyticsAdapter
    {
        private const string FILE_NAME = "Analytics.jsonl";

        private string path;
        private bool optOut;

        public void Init()
        {
            path = Path.Combine(Application.persistentDataPath, FILE_NAME);
        }

        public void SetUserID(string userID)
        {
            Write(new Dictionary<string, object> { {"userID", userID} });
        }

        public void SetUserProperty(string name, object value)
        {
            Write(new Dictionary<string, object> { {"userProperty", name}, {"value", value} });
        }

        public void LogEvent(Dictionary<string, object> parameters)
        {
            Write(parameters);
        }

        public void LogAdsTransaction(float estimatedIncome, Dictionary<string, object> customParams)
        {
            Write(new Dictionary<string, object> { {"adsTransaction", estimatedIncome}, {"data", customParams} });
        }

        public void LogTransaction(float income, Dictionary<string, object> customParams, CA.CA.LogTransactionType transactionType)
        {
            Write(new Dictionary<string, object> { {"transaction", transactionType.ToString()}, {"income", income}, {"data", customParams} });
        }

        /// <summary>
        /// Each event is written at once, so nothing waits to be flushed.
        /// </summary>
        public void FlushEvents()
        {
        }

        public void SetOptOut(bool optOut)
        {
            this.optOut = optOut;
        }

        public void BeforeQuit()
        {
        }

        private void Write(Dictionary<string, object> line)
        {
            if (!optOut)
            {
                File.AppendAllText(path, JsonSerializer.Serialize(line) + "\n");
            }
        }
    }
}
