namespace IdleCore
{
    /// <summary>
    /// The economy tables of the current world, read by building level.
    /// </summary>
    public interface EconomyDefinitions
    {
        double GetBuildingIncomeTime(int buildingID, int level);
        Cash GetBuildingUpgradeCost(int buildingID, int level, int count);
        Cash GetBuildingIncome(int buildingID, int level);
        int GetBuildingAvailableUpgradesCount(int buildingID);
    }
}
