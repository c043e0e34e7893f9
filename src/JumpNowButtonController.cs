/*
 * Controls a next-world unlock button priced with the ad-variant cost. Init hooks the 3D button
 * visuals to ShouldBeButtonActive and to the price-color callback, then loads the cost and prints
 * it. Free mode swaps the icon sprite and makes the button active whatever the cash.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using IdleCore;


public class JumpNowButtonController : MonoBehaviour
{
	[SerializeField, Required] private UIOrange3DButtonVisuals uI3DButtonVisuals = default;
	[SerializeField, Required] private TextMeshProUGUI priceText = default;
	[SerializeField, Required] private TextMeshProUGUI icon = default;

	private Cash cost = default;

	private bool isForFree = default;


	public void Init()
	{
		uI3DButtonVisuals.Init(ShouldBeButtonActive, RefreshStuffWhenButtonStateChanged, false);
		cost = DBs.CommonWorldSettings.WorldSettings[CachedPlayerData.WorldID].NextWorldUnlockCostWithAd;
		RefreshCost();
	}

	private bool ShouldBeButtonActive()
	{
		Cash cash = IdleCoreManager.Instance.UIReader.GetCurrentCash();
		return cash.HasAmount(cost) || isForFree;
	}

	public void RefreshStuffWhenButtonStateChanged(bool active, UITheme theme)
	{
		priceText.color = active ? theme.ScreenPanelUpgradeButtonCostTextColor : theme.GeneralGreyButtonTextColor;
	}

	public void TurnOnFreeMode()
	{
		// Sprite index 1 is the free-mode icon, and TurnOffFreeMode restores index 0.
		icon.text = "<sprite index=1>";
		isForFree = true;
	}

	public void TurnOffFreeMode()
	{
		icon.text = "<sprite index=0>";
		isForFree = false;
	}


	private void RefreshCost()
	{
		priceText.text = $"{cost.ValueAsString().value} {cost.ValueAsString().suffix}";
		// Rebuilds the parent layout right away so it resizes to fit the new price text.
		LayoutRebuilder.ForceRebuildLayoutImmediate(priceText.transform.parent.GetComponent<RectTransform>());
	}
}
