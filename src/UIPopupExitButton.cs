/*
 * Theme-colored exit button for a popup: InitialSetup gives both button background states a global
 * material, RefreshTheme applies the story-note exit button colors, and OnCloseButton hides the
 * object and sets the popup manager's active-popup flag to false.
 */
using I2.Loc;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIPopupExitButton : UIRefreshableItem
{
    [SerializeField, Required] private Button3DClickAnimationController buttonAnimationController;

    [SerializeField, Required] private TextMeshProUGUI buttonText;
    [SerializeField, Required] private TextMeshProUGUI buttonTextShadow;
    [SerializeField, Required] private Image buttonNormalStateBG;
    [SerializeField, Required] private Image buttonPressedStateBG;
    [SerializeField, Required] private Image buttonBg;

    public override void InitialSetup()
    {
        // Both states ask for the same global material type, whereas the fortune wheel timer asks
        // for a new instance.
        buttonNormalStateBG.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.HeaderMultiBuyButtonColors);
        buttonPressedStateBG.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.HeaderMultiBuyButtonColors);
    }

    public override void RefreshTheme(UITheme theme)
    {
        buttonText.color = theme.StoryNotePopupExitButtonTextColor;
        buttonTextShadow.color = theme.StoryNotePopupExitButtonTextShadowColor;
        buttonBg.color = theme.StoryNotePopupExitButtonBg;
    }

    public void OnCloseButton()
    {
        DisableObject();
    }

    private void DisableObject()
    {
        gameObject.SetActive(false);
        PopupManager.Instance.IsAnyPopUpActive = false;
    }
}
