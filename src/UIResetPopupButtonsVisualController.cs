/*
 * Controls the yes and no buttons of the reset popup: Init shows both, SetButtonsActive toggles
 * them together, and RefreshTheme colors both labels and shadows with the screen panel's upgrade
 * button colors.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;

public class UIResetPopupButtonsVisualController : UIRefreshableItem
{
    [SerializeField, Required] private GameObject yesButton;
    [SerializeField, Required] private GameObject noButton;
    [SerializeField, Required] private TextMeshProUGUI yesButtonText;
    [SerializeField, Required] private TextMeshProUGUI yesButtonTextShadow;
    [SerializeField, Required] private TextMeshProUGUI noButtonText;
    [SerializeField, Required] private TextMeshProUGUI noButtonTextShadow;

    public void Init()
    {
        SetButtonsActive(true);
    }
    

    /// <summary>
    /// Left empty: this controller sets up no material.
    /// </summary>
    public override void InitialSetup()
    {
        
    }


    public override void RefreshTheme(UITheme theme)
    {
        yesButtonText.color = theme.ScreenPanelUpgradeButtonTextColor;
        yesButtonTextShadow.color = theme.ScreenPanelUpgradeButtonTextShadowColor;
        noButtonText.color = theme.ScreenPanelUpgradeButtonTextColor;
        noButtonTextShadow.color = theme.ScreenPanelUpgradeButtonTextShadowColor;
    }

    public void SetButtonsActive(bool active)
    {
        yesButton.SetActive(active);
        noButton.SetActive(active);
    }
}
