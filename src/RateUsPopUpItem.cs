/*
 * Runs the rate-us popup, where Refresh sets the message and themes both buttons from the world's
 * visual info. Rating marks the game as rated, stamps the popup time and opens the store page
 * where the platform has one. Ignoring only stamps the time. Both paths hide the popup and clear
 * PopupManager's popup flag.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

using Image = UnityEngine.UI.Image;


public class RateUsPopUpItem : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI messageText = default;
	[SerializeField] private GameObject rateUsButton = default;
	[SerializeField] private Image rateUsButtonMainBG = default;
	[SerializeField] private Image rateUsButtonPressedBG = default;
	[SerializeField] private GameObject noThanksButton = default;
	[SerializeField] private Image noThanksButtonMainBG = default;
	[SerializeField] private Image noThanksButtonPressedBG = default;
	[SerializeField] private Image popUpImage = default;
	[SerializeField] private Image popUpIcon = default;
	[SerializeField] private TextMeshProUGUI rateUsButtonText = default;
	[SerializeField] private TextMeshProUGUI noThanksButtonText = default;


	public Image PopUpImage { get => popUpImage; set => popUpImage = value; }

	public Sprite PopUpIcon { get => popUpIcon.sprite; set => popUpIcon.sprite = value; }

	public void Refresh(UIVisualInfo info)
	{
		messageText.text = "ENJOYING OUR GAME?\nRATE US <b>5 STARS</b>!";
		RefreshVisual(info);
	}

	public void OnRateUsButtonClicked()
	{
		// LastRateUsPopup is stored in UTC, so local time zone shifts do not affect it.
		DeviceData.WasGameRatedByUser = true;
		DeviceData.LastRateUsPopup = System.DateTime.UtcNow;

		// The editor opens the store's web page and Android devices open it through the market
		// scheme; on any other platform no page opens.
		if (PlatformRecognition.IsEditor)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.telrenex.idleskies");
		}
		else if (PlatformRecognition.IsAndroidDevice)
		{
			Application.OpenURL("market://details?id=com.telrenex.idleskies");
		}
		DisableObject();
	}

	public void OnIgnoreButtonClicked()
	{
		DeviceData.LastRateUsPopup = System.DateTime.UtcNow;
		DisableObject();
	}


	private void RefreshVisual(UIVisualInfo info)
	{
		rateUsButtonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
		rateUsButtonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
		rateUsButtonPressedBG.color = info.UpgradeButtonPressedBG;
		// The no-thanks button takes the same theme colors as the rate button.
		noThanksButtonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
		noThanksButtonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
		noThanksButtonPressedBG.color = info.UpgradeButtonPressedBG;
		rateUsButtonText.color = info.TextsColor;
		noThanksButtonText.color = info.TextsColor;
	}

	private void DisableObject()
	{
		// The flag is cleared before deactivation, so OnPopupClosed is raised while this object is
		// still active.
		PopupManager.Instance.IsAnyPopUpActive = false;
		gameObject.SetActive(false);
	}
}
