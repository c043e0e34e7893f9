using Sirenix.OdinInspector;
using UnityEngine;

public class UIResetPopup : UIRefreshableItem
{
    [SerializeField, Required] private UIResetPopupButtonsVisualController uIResetPopupButtonsVisualController;

    /// <summary>
    /// Shows the yes and no buttons again each time the popup is opened.
    /// </summary>
    public void Init()
    {
        uIResetPopupButtonsVisualController.Init();
    }

    /// <summary>
    /// The popup closes before the reset, so the reset offer popup that the reset raises can open.
    /// </summary>
    public void OnYesButton()
    {
        DisableObject();
        IdleCoreManager.Instance.UIWriter.TryResetWorld();
    }

    public void OnCloseButton()
    {
        DisableObject();
    }

    /// <summary>
    /// Closing hides the popup and clears the shared popup flag for the tutorial waits.
    /// </summary>
    private void DisableObject()
    {
        gameObject.SetActive(false);
        PopupManager.Instance.IsAnyPopUpActive = false;
    }

    public override void InitialSetup(){ }
    public override void RefreshTheme(UITheme theme) { }
}
