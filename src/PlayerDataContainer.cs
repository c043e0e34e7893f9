/// <summary>
/// Everything stored about the player; this is what the save file holds.
/// </summary>
public class PlayerDataContainer
{
    public PlayerDataContainer()
    {
        BuildingsProgressData = new PlayerDataList<BuildingProgressData>();
        UpgradesProgressData = new PlayerDataList<UpgradeProgressData>();
        CommonVariables = new CommonVariablesData();
        BoughtInApps = new PlayerDataList<InAppProduct>();
    }

    public PlayerDataList<BuildingProgressData> BuildingsProgressData { get; set; }
    public PlayerDataList<UpgradeProgressData> UpgradesProgressData { get; set; }
    public CommonVariablesData CommonVariables { get; set; }
    public PlayerDataList<InAppProduct> BoughtInApps { get; set; }
}
