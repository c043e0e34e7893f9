/*
 * The read side of the current cycle's stored progress: cash, engineers, world, premium cash,
 * building levels and progress, upgrade levels, temporary bonuses and flags. CoreBuilder fills
 * this role with the same CurrentCycleProgress that also acts as the writer.
 */
namespace IdleCore
{
    public interface CurrentCycleProgressReader
    {
        Cash GetCurrentCash();
        double GetCurrentEngineersCount();
        int GetCurrentWorldID();
        int GetCurrentPremiumCash();
        Cash GetCurrentSessionIncome();
        int GetBuildingLevel(int buildingID);
        double GetBuildingIncomeProgress(int buildingID);
        double GetEngineersCountAfterReset();
        int GetUpgradeLevel(int targetID, UpgradeType upgradeType);
        int GetCurrentBuildingsCount();
        bool IsTemporaryBonusActive(int bonusID);
        double GetTemporaryBonusTimeLeft(int bonusID);
        int GetTemporaryBonusMultiplier(int bonusID);
        int GetPocketBoosterLevel();
        string GetCurrentBuildingsLevelInformation();
        int GetResetNumber();
        bool WasSecondWorldSeen();
        bool WasBuildingEverBought(int buildingID);
    }
}
