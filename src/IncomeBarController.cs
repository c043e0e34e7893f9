/*
 * Drives a building's income progress bar. Init binds the building and shows a full bar, and
 * InitialSetup assigns the shared progress-animation material and a grey fill. Update then polls
 * the core each frame to set the fill. Slow incomes show normalized progress, while incomes at or
 * under the cap swap the fill for an animated image. RefreshTheme colors the bar by the isActive
 * flag, which OnBuildingBought turns on before it empties and re-themes the bar.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

using Image = UnityEngine.UI.Image;


public class IncomeBarController : UIRefreshableItem
{
	[SerializeField, Required] private Image incomeBarImageBG = default;
	[SerializeField, Required] private Image incomeBarImageFill = default;
	[SerializeField, Required] private Image incomeBarImageFillAnimation = default;

	private BuildingVisualItem building = default;

	private bool isActive = default;


	/// <summary>
	/// Must run before the first Update, which reads building every frame.
	/// </summary>
	public void Init(BuildingVisualItem building)
	{
		this.building = building;
		incomeBarImageFill.fillAmount = 1;
	}

	public void SetIncomeBarActive(bool isActive)
	{
		this.isActive = isActive;
	}

	public override void InitialSetup()
	{
		incomeBarImageFillAnimation.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.FastProgressAnimation);
		incomeBarImageFill.color = DBs.UIThemeDB.Themes.Find(x => x.WorldID == CachedPlayerData.WorldID).GeneralGreyButtonTextColor;
	}

	public override void RefreshTheme(UITheme theme)
	{
		if (isActive)
		{
			incomeBarImageBG.color = building.IsIncomePerSecondMode ? theme.ScreenPanelIncomeBarAnimBgColor : theme.ScreenPanelIncomeBarBg;
			incomeBarImageFill.color = theme.ScreenPanelIncomeBarFill;
			incomeBarImageFillAnimation.color = theme.ScreenPanelIncomeBarAnimFillColor;

			// Toggling enabled off and on makes Unity rerun the image's disable and enable
			// handling after the recolor.
			incomeBarImageFillAnimation.enabled = false;
			incomeBarImageFillAnimation.enabled = true;
		}
		else
		{
			incomeBarImageFill.color = theme.GeneralGreyButtonTextShadowColor;
			incomeBarImageBG.color = theme.GeneralGreyButtonTextShadowColor;
		}
	}

	public void OnBuildingBought()
	{
		SetIncomeBarActive(true);
		incomeBarImageFill.fillAmount = 0;
		RefreshTheme(DBs.UIThemeDB.Themes.Find(x => x.WorldID == CachedPlayerData.WorldID));
	}

	private void SetIncomeImageFillAmount(int buildingID)
	{
		int buildingLevel = building.BuildingLevel;
		if (buildingLevel > 0)
		{
			// Income times above IncomeTimeCap show clamped normalized progress, so 0.4 fills 40%
			// of the bar. At or below the cap, the fill is hidden and the animated image is shown
			// instead.
			if (IdleCoreManager.Instance.UIReader.GetBuildingIncomeTime(buildingID, buildingLevel) > DBs.CommonSettings.IncomeTimeCap)
			{
				incomeBarImageFill.fillAmount = Mathf.Clamp01((float)IdleCoreManager.Instance.UIReader.GetBuildingIncomeNormalizedProgress(buildingID, buildingLevel));
			}
			else
			{
				// The background switches to the animation color only when SetActiveIfInactive
				// returns true.
				if (incomeBarImageFillAnimation.gameObject.SetActiveIfInactive())
					incomeBarImageBG.color = DBs.UIThemeDB.Themes.Find(x => x.WorldID == CachedPlayerData.WorldID).ScreenPanelIncomeBarAnimBgColor;

				incomeBarImageFill.gameObject.SetInactiveIfActive();
			}
		}
		else
			incomeBarImageFill.fillAmount = 1;
	}

	void Update()
	{
		SetIncomeImageFillAmount(building.BuildingID);
	}
}
