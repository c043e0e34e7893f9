/*
 * The commands the UI may give the core. CoreBuilder builds it as UIWriterImpl over the progress,
 * the buildings economy reader and the core events. TryUpgradeBuilding defaults to a count of 1.
 */
namespace IdleCore
{
    public interface UIWriter
    {
        void TryUpgradeBuilding(int buildingID, int count = 1);
        void SetBuildingIncomeProgress(int buildingID, double value);
        void TryBuyUpgrade(Upgrade upgrade);
        void TryGoToNextWorld(double costReduction);
        void TryResetWorld();
        void ClaimDoubleUpVideoBonus(double income);
        void SetSpeedUpBonusTimeLeft(double timeLeft);
        void SetFortuneWheelBonusTimeLeft(double timeLeft);
        void TryBuyPremiumProduct(PremiumShopProduct type);
        void SetSecondWorldSeen();
        void ClaimGemsStackProduct();
        void SetFortuneWheelMultiplier(int multiplier);
        void AddEngineers(double engineersToAdd);
    }
}
