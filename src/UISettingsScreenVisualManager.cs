/*
 * Draws the settings screen. It sets the music and sound icons, the restore, withdraw-consent and
 * skip-tutorial buttons, the user ID text and the theme colors. The demoMode flag leaves the
 * restore and withdraw buttons as placed in the scene and keeps skip-tutorial showing.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using IdleCore;

public class UISettingsScreenVisualManager : UIRefreshableItem
{
    /// <summary>
    /// In demo mode, Init does not change the restore or withdraw buttons, and Update keeps the
    /// skip-tutorial button shown.
    /// </summary>
    [SerializeField]
    private bool demoMode;

    [SerializeField]
    [Required]
    private GameObject musicIconOn;
    [SerializeField]
    [Required]
    private GameObject musicIconOff;
    [SerializeField]
    [Required]
    private GameObject sfxIconOn;
    [SerializeField]
    [Required]
    private GameObject sfxIconOff;
    [SerializeField]
    [Required]
    private TextMeshProUGUI userIDText;
    [SerializeField]
    [Required]
    private GameObject restoreButton;
    [SerializeField]
    [Required]
    private GameObject withdrawConsentButton;
    [SerializeField]
    [Required]
    private GameObject skipTutorialButton;
    [SerializeField]
    [Required]
    private Image bgImage;
    [SerializeField]
    [Required]
    private Image bgDarkerImage;
    [SerializeField]
    [Required]
    private Image titleBg;
    [SerializeField]
    [Required]
    private List<UIBlueSettings3DButtonVisuals> blueButtons;
    [SerializeField]
    [Required]
    private UIYellowSettings3DButtonVisuals achievementsButton;
    [SerializeField]
    [Required]
    private I2.Loc.LocalizationParamsManager userIDTextParams;

    public void Init(bool restoreVisible, string userID)
    {
        SetRestoreButtonVisible(restoreVisible);
        SetUserID(userID);
        DisableWithdrawConsent();
        achievementsButton.Init(null, null, false);

        foreach (var button in blueButtons)
        {
            button.Init(null, null, false);
        }
    }

    /// <summary>
    /// Checked every frame, so the skip button appears or disappears as soon as the tutorial's
    /// enabled state changes.
    /// </summary>
    private void Update()
    {
        skipTutorialButton.SetActive(Tutorial.TutorialController.IsEnable || demoMode);
    }

    public override void InitialSetup()
    {
        titleBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.TextBackground);
    }

    public override void RefreshTheme(UITheme theme)
    {
        bgImage.color = theme.SettingsBgColor;
        bgDarkerImage.color = theme.SettingsBgDarkerColor;
    }

    /// <summary>
    /// Exactly one of the two icons is active at a time; the same holds in SetSfxState.
    /// </summary>
    public void SetMusicState(bool on)
    {
        musicIconOn.SetActive(on);
        musicIconOff.SetActive(!on);
    }

    public void SetSfxState(bool on)
    {
        sfxIconOn.SetActive(on);
        sfxIconOff.SetActive(!on);
    }

    private void DisableWithdrawConsent()
    {
        if (!demoMode)
        {
            withdrawConsentButton.SetActive(false);
        }
    }

    private void SetRestoreButtonVisible(bool visible)
    {
        if (!demoMode)
        {
            restoreButton.SetActive(visible);
        }
    }

    private void SetUserID(string userID)
    {
        // The ID goes in through the USER_ID localization parameter rather than directly into
        // userIDText.
        userIDTextParams.SetParameterValue("USER_ID", userID, true);
    }
}
