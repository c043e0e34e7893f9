/*
 * The write side of the same progress. CoreBuilder passes the CurrentCycleProgress that also
 * serves as the reader, so a change made here shows in the next read. ActivateTemporaryBoost takes
 * a TemporaryBoostType, whose value is its slot, while the other bonus methods take a plain bonus
 * ID.
 */
namespace IdleCore
{
    public interface CurrentCycleProgressWriter
    {
        void AddCurrentCash(Cash value);
        void SetCurrentEngineersCount(double count);
        void SetCurrentWorldID(int worldID);
        void UpgradeBuilding(int buildingID, int count);
        void SetBuildingIncomeProgress(int buildingID, double value);
        void SetUpgradeLevel(Upgrade upgrade);
        void OnWorldReset();
        void OnWorldChanged();
        void SetTemporaryBonusMultiplier(int bonusID, int multiplier);
        void ActivateTemporaryBoost(TemporaryBoostType type, double leftTime);
        void TryBuyPremiumProduct(PremiumShopProduct type);
        void SetResetNumber(int resetNumber);
        void SetSecondWorldSeen();
        void SetBuildingEverBought(int buildingID, bool wasEverBought);
        void AddGemsStackReward();
    }
}
