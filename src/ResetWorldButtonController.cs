/*
 * Themes and enables the world-reset button. RefreshVisual applies theme colors, while Refresh
 * picks the pressed background color by interactability and passes the state to the click
 * animation controller. The button exposes that controller's Interactable value.
 */
using UnityEngine;
using TMPro;
using Image = UnityEngine.UI.Image;


public class ResetWorldButtonController : MonoBehaviour
{
	[SerializeField] private Image buttonNormalBG = default;
	[SerializeField] private Image buttonPressedBG = default;
	[SerializeField] private TextMeshProUGUI resetWorldText = default;
	[SerializeField] private Button3DClickAnimationController resetButtonAC = default;

	public bool Interactable => resetButtonAC.Interactable;

	public void RefreshVisual(UIVisualInfo info)
	{
		buttonNormalBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
		buttonNormalBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
		buttonPressedBG.color = info.UpgradeButtonPressedBG;
		resetWorldText.color = info.TextsColor;
	}

	public void Refresh(bool shouldBeInteractable)
	{
		// Reads the current world's visual info rather than taking one as a parameter.
		UIVisualInfo info = DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID];

		if (shouldBeInteractable)
		{
			buttonPressedBG.color = info.UpgradeButtonPressedBG;
		}
		else
		{
			buttonPressedBG.color = info.UpgradeButtonDisabledBG;
		}

		resetButtonAC.RefreshButtonState(shouldBeInteractable);
	}
}
