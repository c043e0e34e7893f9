/*
 * Logs a finished in-app purchase under the Transaction category, the InApp action and the
 * Purchased label, with the product's ToString text in the event data.
 */
using System.Collections.Generic;

namespace SelbeDor
{
    public class Transaction : CA.AnalyticsCategory<Transaction>
    {
        public class InApp : AnalyticsAction<InApp>
        {
            public class Purchased : AnalyticsLabel<Purchased>
            {
                public static void LogEvent(InAppProduct product)
                {
                    Dictionary<string, object> data = new Dictionary<string, object>
                    {
                        {"product", product.ToString()}
                    };

                    Analytics.LogEvent(CategoryName, ActionName, LabelName, data);
                }
            }
        }
    }
}
