/*
 * Welcome popup item that themes its begin button and, on click, hides itself and clears the
 * popup-active and first-run flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class WelcomePopUpItem : MonoBehaviour
{
    #region SERIALIZED FIELDS

    [SerializeField]
    private Image beginButtonMainBG;
    [SerializeField]
    private Image beginButtonPressedBG;

    #endregion

    public void Refresh(UIVisualInfo info)
    {
        RefreshVisual(info);
    }

    public void OnBeginButtonClick()
    {
        gameObject.SetActive(false);
        // The popup-active flag and both device flags are all cleared in the same click.
        PopupManager.Instance.IsAnyPopUpActive = false;
        DeviceData.IsFirstGameRun = false;
        DeviceData.WelcomePopup = false;
    }

    private void RefreshVisual(UIVisualInfo info)
    {
        // Colours go into the material's _R and _B shader properties, while the pressed background
        // uses the Image colour.
        beginButtonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        beginButtonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);

        beginButtonPressedBG.color = info.UpgradeButtonPressedBG;
    }
}
