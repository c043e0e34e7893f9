/*
 * Handles the settings screen buttons. Init shows the restore button only on Apple devices, fills
 * in the user ID, wires or removes the debug console button, hides the screen and matches the
 * icons to the stored music and sound flags. Each toggle flips a stored flag and then redraws its
 * icon from it. Other buttons open links, restore purchases, skip the tutorial, withdraw consent,
 * copy IDs or open achievements.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using UnityEngine.UI;
using Tutorial;
using System;
using CA;
using CrimsonPlugins;

public class UISettingsScreenManager : MonoBehaviour
{
    [SerializeField]
    [Required]
    private UISettingsScreenVisualManager visualManager;
    [SerializeField]
    [Required]
    private Button hiddenDebugConsoleButton;
    [SerializeField]
    [Required]
    private GameObject holder;
    [SerializeField]
    [Required]
    private TutorialController tutorialController;


    public void Init()
    {
        visualManager.Init(PlatformRecognition.IsAppleDevice, CommonMethods.GetUserID());
        SetDebugConsoleButton();
        Hide();

        visualManager.SetMusicState(DeviceData.Music);
        visualManager.SetSfxState(DeviceData.SFX);
    }

    public void Show()
    {
        holder.SetActive(true);
    }

    /// <summary>
    /// Hiding also clears the popup-active flag, so other popups can open afterward.
    /// </summary>
    public void Hide()
    {
        holder.SetActive(false);
        PopupManager.Instance.IsAnyPopUpActive = false;
    }

    public void OnMusicToggleButton()
    {
        DeviceData.Music = !DeviceData.Music;
        visualManager.SetMusicState(DeviceData.Music);
    }

    public void OnSFXToggleButton()
    {
        DeviceData.SFX = !DeviceData.SFX;
        visualManager.SetSfxState(DeviceData.SFX);
    }

    public void OnPrivacyPolicyButton()
    {
        Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer
            ? RV.RV.PrivacyPolicyUrl
            : RV.RV.PrivacyPolicyUrl);
    }

    public void OnTermsOfServiceButton()
    {
        Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer
            ? RV.RV.TermsOfServiceUrl
            : RV.RV.TermsOfServiceUrl);
    }

    public void OnRestorePurchasesButton()
    {
        // Restore is only done on Apple devices, which matches Init showing the button only there.
        if (PlatformRecognition.IsAppleDevice)
        {
            InAppManager.Instance.RestorePurchases();
        }
    }

    /// <summary>
    /// The tutorial is skipped before the screen hides, and the skip is then logged as a milestone
    /// event.
    /// </summary>
    public void OnSkipTutorialButton()
    {
        tutorialController.SkipTutorial();
        Hide();
        SelbeDor.Milestones.TutorialSkippedByUser.LogEvent();
    }

    /// <summary>
    /// Turns off ad consent and the stored GDPR flag, then shows the withdraw-consent popup.
    /// </summary>
    public void OnWithdrawConsentButton()
    {
        CA.CA.Instance.SetOptOut(true);
        AdAdapter.Instance.SetConsent(false);
        DeviceData.IsGDPRAccepted = false;
        PopupManager.Instance.TryDisplayWithdrawConsentPopup();
    }

    public void OnUserIDButton()
    {
        // Copies two lines, the user ID and then the device ID, to the clipboard.
        UniClipboard.SetText($"user id: {CommonMethods.GetUserID()}{Environment.NewLine}device id: {CommonMethods.GetDeviceID()}");
    }

    public void OnAchievmentsButton()
    {
        // When not signed in the press starts a login; the achievements only open on a later press
        // after sign-in.
        if (RankingCloudAdapter.Instance.p_rankingInstance.p_IsAuthenticated)
            RankingCloudAdapter.Instance.p_rankingInstance.ShowAchievements();
        else
            RankingCloudAdapter.Instance.p_rankingInstance.Login();
    }

    /// <summary>
    /// With a console manager that allows the console, the hidden button opens the console panel;
    /// otherwise the button's object is destroyed.
    /// </summary>
    private void SetDebugConsoleButton()
    {
        if (DebugConsoleManager.Instance != null 
            && DebugConsoleManager.Instance.IsConsoleAllowed())
        {
            hiddenDebugConsoleButton.onClick.AddListener(DebugConsoleManager.Instance.TryShowConsolePanel);
        }
        else
        {
            Destroy(hiddenDebugConsoleButton.gameObject);
        }
    }
}
