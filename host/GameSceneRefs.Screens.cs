/// <summary>
/// The screens part of the game scene, for the UIManager and the popups.
/// </summary>
public partial class GameSceneRefs
{
    public UIScreensManager ScreensManager;
    public UISettingsScreenManager SettingsScreenManager;
}
