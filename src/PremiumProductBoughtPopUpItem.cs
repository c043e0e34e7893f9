/*
 * Shows a thank-you popup for a premium shop product. Refresh stores the product and themes the
 * claim button. Clicking claim asks the core to buy the product, hides the popup and clears
 * PopupManager's popup flag.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

using Image = UnityEngine.UI.Image;


public class PremiumProductBoughtPopUpItem : MonoBehaviour
{
	[SerializeField] private Image popUpImage = default;
	[SerializeField] private Image popUpIcon = default;
	[SerializeField] private Image resultButtonMainBG = default;
	[SerializeField] private Image resultButtonPressedBG = default;
	[SerializeField] private TextMeshProUGUI resultButtonText = default;
	[SerializeField] private TextMeshProUGUI titleText = default;
	[SerializeField] private TextMeshProUGUI messageText = default;
	[SerializeField] private Button ignoreButton = default;

	private PremiumShopProduct product = default;


	public Image PopUpImage { get => popUpImage; set => popUpImage = value; }

	public Sprite PopUpIcon { get => popUpIcon.sprite; set => popUpIcon.sprite = value; }

	public void Refresh(UIVisualInfo info, PremiumShopProduct product)
	{
		// Must be set before RefreshVisual, because its message text embeds the product's string
		// form.
		this.product = product;
		RefreshVisual(info);
	}

	public void OnClaimButtonClicked()
	{
		IdleCoreManager.Instance.UIWriter.TryBuyPremiumProduct(product);
		DisableObject();
	}


	private void RefreshVisual(UIVisualInfo info)
	{
		// The _R and _B shader colors take the theme's two upgrade-button background colors.
		resultButtonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
		resultButtonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
		resultButtonPressedBG.color = info.UpgradeButtonPressedBG;
		messageText.text = $"You have bought\n{product}\n\n<color=white>THANK YOU!</color>";
		resultButtonText.color = info.TextsColor;
	}

	private void DisableObject()
	{
		gameObject.SetActive(false);
		// Clearing the flag lets the next popup open and raises OnPopupClosed.
		PopupManager.Instance.IsAnyPopUpActive = false;
	}
}
