/*
 * What the UI may read from the core. CoreBuilder builds it as UIReaderImpl over the progress, the
 * buildings economy reader and the upgrades manager, so its values come straight from the shared
 * progress.
 */
using System.Collections.Generic;

namespace IdleCore
{
    public interface UIReader
    {
        Cash GetCurrentCash();
        /// <summary>
        /// withTemporaryBoosts defaults to true, so a bare call includes active boosts.
        /// </summary>
        Cash GetTotalIncomes(bool withTemporaryBoosts = true);
        int GetBuildingLevel(int buildingID);
        /// <summary>
        /// count defaults to 1 when the caller gives none.
        /// </summary>
        Cash GetBuildingUpgradeCost(int buildingID, int count = 1);
        Cash GetBuildingIncome(int buildingID);
        double GetBuildingIncomeNormalizedProgress(int buildingID, int buildingLevel);
        double GetBuildingIncomeTime(int buildingID, int buildingLevel);
        Cash GetCurrentSessionIncome();
        double GetCurrentEngineersCount();
        int GetCurrentWorldID();
        double GetEngineersCountAfterReset();
        int GetCurrentPremiumCash();
        List<Upgrade> GetNextNotUnlockedUpgrades();
        bool IsFortuneWheelBonusActive();
        int GetFortuneWheelMultiplier();
        double GetFortuneWheelBonusTimeLeft();
        double GetSpeedUpBonusTimeLeft();
        int GetPocketBoosterLevel();
        int GetWorldFirstBuildingAvailableUpgradesCount();
        string GetCurrentBuildingsLevelInformation();
        int GetBuildingUpgradeBonus(int buildingID);
        int GetResetNumber();
        bool WasSecondWorldSeen();
    }
}
