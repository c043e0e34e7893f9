/// <summary>
/// The popups part of the game scene, for the UIManager and the speed-up manager.
/// </summary>
public partial class GameSceneRefs
{
    public PopupManager PopupManager;
    public UISpeedUpPopupManager SpeedUpPopupManager;
    public UIResetOfferPopupManager ResetOfferPopupManager;
    public UIWithdrawConsentPopupManager WithdrawConsentPopupManager;
    public WelcomePopUpItem WelcomePopup;
}
