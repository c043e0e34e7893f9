namespace IdleCore
{
    /// <summary>
    /// The economy of a building at its current level, with upgrades, engineers and boosts applied.
    /// </summary>
    public interface BuildingsEconomyReader
    {
        int GetBuildingAvailableUpgradesCount(int buildingID);
        Cash GetBuildingIncome(int buildingID, bool withBoosts);
        double GetBuildingIncomeNormalizedProgress(int buildingID, int buildingLevel);
        double GetBuildingIncomeRequiredTime(int buildingID, int buildingLevel);
        Cash GetBuildingUpgradeCost(int buildingID, int count);
        Cash GetTotalIncomes(bool withTemporaryBoosts);
    }
}
