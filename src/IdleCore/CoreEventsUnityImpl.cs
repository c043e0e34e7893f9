/*
 * Bridges the core's CoreEvents callbacks to public static Action fields that other code
 * subscribes to; each method forwards its arguments to the matching Action, so all instances share
 * one set of subscribers.
 */
using System;

using UnityEngine;

namespace IdleCore
{
    public class CoreEventsUnityImpl : CoreEvents
    {
        #region Actions

        /// <summary>
        /// Each Action starts as a no-op lambda, so subscribers can add with += and invocations
        /// need no null check unless a field is assigned null.
        /// </summary>
        public static Action<Upgrade> OnUpgradeBoughtAction = a => { };
        public static Action<int> OnBuildingBoughtAction = a => { };
        public static Action OnUIRefreshAction = () => { };
        public static Action<int> OnWorldChangedAction = a => { };
        public static Action OnCoreBuildingEndAction = () => { };
        public static Action<int> OnBuildingUpgradedAction = a => { };
        public static Action OnTotalIncomesChangedAction = () => { };
        public static Action<double, double> OnComebackPopUpDisplayedAction = (a, b) => { };
        /// <summary>
        /// UIWriterImpl.TryResetWorld invokes this field directly rather than through OnWorldReset.
        /// </summary>
        public static Action<Cash> OnWorldResetAction = a => { };
        public static Action<DateTime> OnOfflineCalculationAction = a => { };
        public static Action OnMultiBuyMultiplierChangedAction = () => { };
        public static Action<bool, int> OnWorldLoadAction = (a, b) => { };
        public static Action<int> OnUIIndependentSpawnAction = a => { };

        #endregion Actions

        /// <summary>
        /// Spawn listeners run first, then either the first-load handler (true, as IdleCoreManager
        /// passes at start) or the world-changed handler with the ID, and the UI refresh runs last,
        /// after both.
        /// </summary>
        public void OnWorldReloaded(bool isFirstLoad, int worldID)
        {
            OnUIIndependentSpawnAction(worldID);

            if (isFirstLoad)
            {
                OnCoreBuildingEndAction();
            }
            else
            {
                OnWorldChangedAction(worldID);
            }

            OnUIRefreshAction();
        }

        public void OnUpgradeBought(Upgrade upgrade)
        {
            OnUpgradeBoughtAction(upgrade);
        }

        public void OnBuildingBought(int buildingID)
        {
            OnBuildingBoughtAction(buildingID);
        }

        public void OnBuildingUpgraded(int buildingID)
        {
            OnBuildingUpgradedAction(buildingID);
        }

        public void OnTotalIncomesChanged()
        {
            OnTotalIncomesChangedAction();
        }

        public void OnComebackPopUpDisplayed(double income, double time)
        {
            OnComebackPopUpDisplayedAction(income, time);
        }

        public void OnWorldReset(Cash cash)
        {
            OnWorldResetAction(cash);
        }

        public void OnOfflineCalculation(DateTime currentTime)
        {
            OnOfflineCalculationAction(currentTime);
        }

        public void OnMultiBuyMultiplierChanged()
        {
            OnMultiBuyMultiplierChangedAction();
        }
    }
}
