/*
 * Defines what an analytics backend must offer: setup, user identity and properties, events, ad
 * and purchase revenue, flushing, opt-out and a hook before quitting.
 */
using System.Collections.Generic;

public interface IAnalyticsAdapter
{
    void Init();
    void SetUserID(string userID);
    void SetUserProperty(string name, object value);
    void LogEvent(Dictionary<string, object> parameters);
    void LogAdsTransaction(float estimatedIncome, Dictionary<string, object> customParams);
    void LogTransaction(float income, Dictionary<string, object> customParams, CA.CA.LogTransactionType transactionType);
    void FlushEvents();
    void SetOptOut (bool optOut);
    void BeforeQuit();
}
