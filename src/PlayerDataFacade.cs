/// <summary>
/// The game's access to the stored player data. Changes made through it land in the container that
/// is saved.
/// </summary>
public class PlayerDataFacade
{
    private PlayerDataContainer container;

    public PlayerDataFacade(PlayerDataContainer container)
    {
        this.container = container;
    }

    public PlayerDataList<BuildingProgressData> BuildingsProgressData
    {
        get { return container.BuildingsProgressData; }
    }

    public PlayerDataList<UpgradeProgressData> UpgradesProgressData
    {
        get { return container.UpgradesProgressData; }
    }

    public CommonVariablesData CommonVariables
    {
        get { return container.CommonVariables; }
    }

    public PlayerDataList<InAppProduct> BoughtInApps
    {
        get { return container.BoughtInApps; }
    }
}
