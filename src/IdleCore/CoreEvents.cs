/*
 * Callbacks for world reloads, purchases, building upgrades and income changes; CoreBuilder hands
 * them to the UI writer.
 */
namespace IdleCore
{
    public interface CoreEvents
    {
        void OnWorldReloaded(bool isFirstLoad, int worldID);
        void OnUpgradeBought(Upgrade upgrade);
        void OnBuildingBought(int buildingID);
        void OnBuildingUpgraded(int buildingID);
        void OnTotalIncomesChanged();
    }
}
