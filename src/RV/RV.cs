/*
 * Exposes remote settings as static properties that call RVAccess.GetValue with a key and a string
 * default on each read, with nothing cached here. The returned RVData is converted implicitly to
 * the property's declared type, so an int property parses the string as a long and narrows it, and
 * a float property parses it as a double. Keys taken from nameof change when the property is
 * renamed, while the fixed-string keys do not.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RV
{
    /// <summary>
    /// static accessor for easier access, for all remote values
    /// </summary>
    public class RV
    {
        //Example of remote asset URLs
        public static string NotificationAssetsURL { get { return RVAccess.GetValue(nameof(NotificationAssetsURL), "https://s3.amazonaws.com/com.example.notification"); } }
        public static string BaseEcpmURL { get { return RVAccess.GetValue(nameof(BaseEcpmURL), "https://s3.amazonaws.com/com.example.mediation"); } }
        public static string CountryURL { get { return RVAccess.GetValue(nameof(CountryURL), "https://api-test.example/api/v1/geo/country_code"); } }
        
        // ECPM related
        public static float EcpmStaticGlobalModifier { get { return RVAccess.GetValue(nameof(EcpmStaticGlobalModifier), "1"); } }
        /// <summary>
        /// A remote "1.5" reads as 1.5 under any device culture, since float conversion goes
        /// through an invariant-culture double parse.
        /// </summary>
        public static float EcpmRewardedGlobalModifier { get { return RVAccess.GetValue(nameof(EcpmRewardedGlobalModifier), "1"); } }
        
        public static int AdsFreeTimeAfterAppInstalled { get { return RVAccess.GetValue(nameof(AdsFreeTimeAfterAppInstalled), "120"); } }
        public static int AdsFreeTimeAfterAppStarted { get { return RVAccess.GetValue(nameof(AdsFreeTimeAfterAppStarted), "60"); } }
        public static int AdsFreeTimeAfterLastInterstitialShowed { get { return RVAccess.GetValue(nameof(AdsFreeTimeAfterLastInterstitialShowed), "120"); } }
        
        // Micro Analytics related
        public static bool IsMicroAnalyticsEnabled { get { return RVAccess.GetValue("MA_Enable", "true"); } }
        /// <summary>
        /// These use fixed keys such as "MA_SendTimeSpan", so renaming the property leaves the
        /// remote key unchanged.
        /// </summary>
        public static int MicroAnalyticsSendTimeSpan { get { return RVAccess.GetValue("MA_SendTimeSpan", "60"); } }
        public static int MicroAnalyticsPacksLimit { get { return RVAccess.GetValue("MA_PacksLimit", "5"); } }
        public static string MicroAnalyticsURL { get { return RVAccess.GetValue("MA_URL", "https://microanalytics.example/events"); } }
        
        // Debug Console
        public static bool EnableDebugConsole { get { return RVAccess.GetValue(nameof(EnableDebugConsole), "true"); } }
        
        // -------------------------------------------

        public static int MicroAnalyticsSendEventsThreshold { get { return RVAccess.GetValue(nameof(MicroAnalyticsSendEventsThreshold), "5"); } }
        public static int MicroAnalyticsMaxEventsInPack { get { return RVAccess.GetValue(nameof(MicroAnalyticsMaxEventsInPack), "15"); } }
        public static int MicroAnalyticsMaxEventsInQueueBeforeDrop { get { return RVAccess.GetValue(nameof(MicroAnalyticsMaxEventsInQueueBeforeDrop), "500"); } }
        
        /// <summary>
        /// Parsed by ExperimentConfigDB.GetVariationsProbabilities as index-weight pairs separated
        /// by ';'; the default "0-100" gives all weight to variation 0.
        /// </summary>
        public static string ExperimentWeights { get { return RVAccess.GetValue(nameof(ExperimentWeights), "0-100"); } }
        
        public static float DownloadingRemoteDataTimeout { get { return RVAccess.GetValue(nameof(DownloadingRemoteDataTimeout), "15"); } }
        
        
        // Local Notifications
        public static bool EnableNotifications { get { return RVAccess.GetValue(nameof(EnableNotifications), "true"); } }
        /// <summary>
        /// Builds a new list on every read from the ';'-separated string; a parse failure logs a
        /// warning instead of throwing.
        /// </summary>
        public static List<int> LocalNotificationSeconds
        {
            get
            {
                var list = new List<int>();
                
                try
                {
                    // The explicit cast picks RVData's string conversion, since var alone would
                    // keep the RVData.
                    var param = (string) RVAccess.GetValue(nameof(LocalNotificationSeconds), "86400;260000;604800;1209600;2592000");
                    var numberStrings = param.Split(';');
                    foreach (var numberString in numberStrings)
                    {
                        // Empty pieces, such as the one after a trailing ';', are skipped instead
                        // of reaching Int32.Parse.
                        if (string.IsNullOrEmpty(numberString))
                            continue;
                        
                        // A piece that fails to parse ends the loop through the catch, so numbers
                        // before it are returned and those after it are lost: "60;x;120" gives
                        // [60].
                        list.Add(Int32.Parse(numberString));
                    }
                }
                catch (Exception e)
                {
                    Debug.LogWarning(e.Message);
                }

                return list;
            }
        }
        
        // IAP related
        public static int GemsStackPremiumCashAmountToAdd { get { return RVAccess.GetValue("PremiumCashToAdd_GemsStack", "10"); } }
        
        // Premium shop products cost
        public static int TimeSkipperDaysToSkip { get { return RVAccess.GetValue(nameof(TimeSkipperDaysToSkip), "7"); } }
        public static int ClockAcceleratorMinutesToSkip { get { return RVAccess.GetValue(nameof(ClockAcceleratorMinutesToSkip), "30"); } }
        public static int EngineersCountForTutorialStep { get { return RVAccess.GetValue(nameof(EngineersCountForTutorialStep), "50");}}
        /// <summary>
        /// Maps each listed shop product to its own private remote property; any other value
        /// throws.
        /// </summary>
        public static int PremiumProductCost(PremiumShopProduct product)
        {
            switch (product)
            {
                case PremiumShopProduct.PocketBooster:
                    return PremiumProductPocketBooster;

                case PremiumShopProduct.ExtraEngineers:
                    return PremiumProductExtraEngineers;

                case PremiumShopProduct.TimeSkipper:
                    return PremiumProductTimeSkipper;
            }

            throw new Exception("RV does't contain information for key: " + product);
        }
        
        /// <summary>
        /// Only Wallet, Backpack and TreasureChest have amounts, and InAppGranter calls this only
        /// for those three.
        /// </summary>
        public static int PremiumCashAmountToAdd(InAppProduct product)
        {
            switch (product)
            {
                case InAppProduct.Wallet:
                    return PremiumCashToAddWallet;
                case InAppProduct.Backpack:
                    return PremiumCashToAddBackpack;
                case InAppProduct.TreasureChest:
                    return PremiumCashToAddTreasureChest;
            }

            throw new Exception("RV does't contain information for key: " + product);
        }

        // Premium shop products cost
        private static int PremiumProductPocketBooster { get { return RVAccess.GetValue("PremiumProduct_PocketBooster", "600"); } }
        private static int PremiumProductExtraEngineers { get { return RVAccess.GetValue("PremiumProduct_ExtraEngineers", "300"); } }
        private static int PremiumProductTimeSkipper { get { return RVAccess.GetValue("PremiumProduct_TimeSkipper", "200"); } }
        
        // Premium cash to add
        private static int PremiumCashToAddWallet { get { return RVAccess.GetValue("PremiumCashToAdd_Wallet", "500"); } }
        private static int PremiumCashToAddBackpack { get { return RVAccess.GetValue("PremiumCashToAdd_Backpack", "1200"); } }
        private static int PremiumCashToAddTreasureChest { get { return RVAccess.GetValue("PremiumCashToAdd_TreasureChest", "2800"); } }
        
        public static string TermsOfServiceUrl { get { return RVAccess.GetValue(nameof(TermsOfServiceUrl), "http://www.studio.example/terms-of-service/"); } }
        public static string PrivacyPolicyUrl { get { return RVAccess.GetValue(nameof(PrivacyPolicyUrl), "http://www.studio.example/privacy-policy/"); } }
    }
}
