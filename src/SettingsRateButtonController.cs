/*
 * Drives the rate button in settings. OnClick marks the game as rated and opens the store page, as
 * a web link in the editor or as a market link on Android. RefreshVisual tints the button with the
 * upgrade-button colors of a UIVisualInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SettingsRateButtonController : MonoBehaviour
{
    [SerializeField]
    private Button button;
    [SerializeField]
    private Image buttonMainBG;
    [SerializeField]
    private Image buttonSecondBG;
    [SerializeField]
    private TextMeshProUGUI rateButtonText;

    public void OnClick()
    {
        // The rated flag is set before the platform check, so it is recorded even when no URL is
        // opened.
        DeviceData.WasGameRatedByUser = true;
        if (PlatformRecognition.IsEditor)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.telrenex.idleskies");
        }
        else if (PlatformRecognition.IsAndroidDevice)
        {
            Application.OpenURL("market://details?id=com.telrenex.idleskies");
        }
    }

    public void RefreshVisual(UIVisualInfo info)
    {
        buttonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        buttonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
        buttonSecondBG.color = info.UpgradeButtonPressedBG;

        rateButtonText.color = info.TextsColor;
    }
}
