/*
 * Controls the next-world unlock button. Init wires the 3D button visuals, prints the current
 * world's unlock cost and rebuilds the price layout. The button is active only when the player is
 * not in the last world and current cash covers that cost, and the state callback recolors the
 * price.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using IdleCore;


public class NextEraButtonController : MonoBehaviour
{
	[SerializeField, Required] private UIOrange3DButtonVisuals uI3DButtonVisuals = default;
	[SerializeField, Required] private TextMeshProUGUI priceText = default;


	public void Init()
	{
		uI3DButtonVisuals.Init(ShouldBeButtonActive, RefreshStuffWhenButtonStateChanged, false);
		Cash cost = DBs.CommonWorldSettings.WorldSettings[CachedPlayerData.WorldID].NextWorldUnlockCost;
		priceText.text = $"{cost.ValueAsString().value} {cost.ValueAsString().suffix}";
		LayoutRebuilder.ForceRebuildLayoutImmediate(priceText.transform.parent.GetComponent<RectTransform>());
	}

	private bool ShouldBeButtonActive()
	{
		// In the last world the button stays inactive without reading any cost.
		if (CachedPlayerData.WorldID != DBs.CommonSettings.LastWorldID)
		{
			Cash cost = DBs.CommonWorldSettings.WorldSettings[CachedPlayerData.WorldID].NextWorldUnlockCost;
			Cash cash = IdleCoreManager.Instance.UIReader.GetCurrentCash();
			return cash.HasAmount(cost);
		}
		return false;
	}

	public void RefreshStuffWhenButtonStateChanged(bool active, UITheme theme)
	{
		priceText.color = active ? theme.ScreenPanelUpgradeButtonCostTextColor : theme.GeneralGreyButtonTextColor;
	}
}
