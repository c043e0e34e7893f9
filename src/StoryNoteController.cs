/*
 * Drives one story-note button on a building card. Init stores which building the button belongs
 * to. SetButtonActive switches the button between an enabled and a disabled look, and
 * OnStoryNoteButton asks the popup manager to show the story for the stored building.
 * SetButtonActive also stores the active flag, and RefreshTheme reads it so the same look is
 * reapplied when the theme changes. Both paths take materials from the shared material factory and
 * text colours from a theme: SetButtonActive looks the theme up by the player's world ID, while
 * RefreshTheme uses the theme it is given.
 */
using I2.Loc;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StoryNoteController : UIRefreshableItem
{
    [SerializeField, Required] private GameObject storyNoteButton;
    [SerializeField, Required] private Button button;
    [SerializeField, Required] private TextMeshProUGUI storyNoteInfoText;
    [SerializeField, Required] private TextMeshProUGUI storyNoteInfoTextShadow;
    [SerializeField, Required] private Image storyNoteButtonNormalStateBG;
    [SerializeField, Required] private Image storyNoteButtonPressedStateBG;

    /// <summary>
    /// Set by Init and passed on by OnStoryNoteButton, so Init must run before the button can be
    /// pressed.
    /// </summary>
    private int buildingID;
    /// <summary>
    /// Written by SetButtonActive and read by RefreshTheme to choose between the enabled and
    /// disabled materials and colours.
    /// </summary>
    private bool isActive;

    public void Init(int buildingID)
    {
        this.buildingID = buildingID;
    }

    public void SetButtonActive(bool isActive)
    {
        this.isActive = isActive;

        // The button object is shown in both branches; only interactability, materials and colours
        // depend on the flag.
        storyNoteButton.SetActive(true);

        if (isActive)
        {
            button.interactable = true;

            storyNoteButtonNormalStateBG.material =
                MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.SecondaryButtons);
            storyNoteButtonPressedStateBG.material =
                MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.SecondaryButtons);

            // In the active look the text takes the icons preset's r colour and its shadow takes
            // the b colour; the disabled branch below uses the disabled preset's g and r instead.
            storyNoteInfoText.color = 
                DBs.UIThemeDB.Themes.Find(x => x.WorldID == CachedPlayerData.WorldID)
                    .StandardSecondaryButtonsIconsPreset.r;
            storyNoteInfoTextShadow.color =
                DBs.UIThemeDB.Themes.Find(x => x.WorldID == CachedPlayerData.WorldID)
                    .StandardSecondaryButtonsIconsPreset.b;
        }
        else
        {
            button.interactable = false;

            storyNoteButtonNormalStateBG.material =
                MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.SecondaryButtonsDisabled);
            storyNoteButtonPressedStateBG.material =
                MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.SecondaryButtonsDisabled);

            storyNoteInfoText.color = 
                DBs.UIThemeDB.Themes.Find(x => x.WorldID == CachedPlayerData.WorldID)
                    .StandardSecondaryButtonsDisabledPreset.g;
            storyNoteInfoTextShadow.color =
                DBs.UIThemeDB.Themes.Find(x => x.WorldID == CachedPlayerData.WorldID)
                    .StandardSecondaryButtonsDisabledPreset.r;
        }
    }

    public override void InitialSetup()
    {
    }

    public override void RefreshTheme(UITheme theme)
    {
        // Reapplies the same choice as SetButtonActive, but with colours from the theme passed in
        // rather than one looked up by world ID.
        if (isActive)
        {
            storyNoteButtonNormalStateBG.material =
                MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.SecondaryButtons);
            storyNoteButtonPressedStateBG.material =
                MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.SecondaryButtons);

            storyNoteInfoText.color = theme.StandardSecondaryButtonsIconsPreset.r;
            storyNoteInfoTextShadow.color = theme.StandardSecondaryButtonsIconsPreset.b;
        }
        else
        {
            storyNoteButtonNormalStateBG.material =
                MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.SecondaryButtonsDisabled);
            storyNoteButtonPressedStateBG.material =
                MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.SecondaryButtonsDisabled);

            storyNoteInfoText.color = theme.StandardSecondaryButtonsDisabledPreset.g;
            storyNoteInfoTextShadow.color = theme.StandardSecondaryButtonsDisabledPreset.r;
        }

        // Whatever their state before, this ends with the normal background active and the pressed
        // background inactive.
        storyNoteButtonNormalStateBG.gameObject.SetActive(false);
        storyNoteButtonNormalStateBG.gameObject.SetActive(true);
        storyNoteButtonPressedStateBG.gameObject.SetActive(true);
        storyNoteButtonPressedStateBG.gameObject.SetActive(false);
    }

    public void OnStoryNoteButton()
    {
        PopupManager.Instance.TryDisplayGameStoryPopUp(buildingID);
    }
}
