/*
 * Draws a building's level display: the level number, a levels bar whose fill and colors step
 * through the income speed-boost thresholds, and a next-level bar showing progress from the
 * previous threshold to the next one. The level is read from the BuildingVisualItem given in Init.
 * RefreshLevelsBar must run before SetNextLevelBarImageFill, because it updates
 * nextIncomeSpeedLevel.
 */
using System;
using System.Linq;
using IdleSpaceUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

public class BuildingVisualItemSideBarsController : MonoBehaviour
{
    [SerializeField][Required] private Image nextLevelBarImageBG;
    [SerializeField][Required] private Image nextLevelBarImageFill;

    [SerializeField][Required] private Image levelsBarImageBG;
    [SerializeField][Required] private Image levelsBarImageFill;

    [SerializeField][Required] private TextMeshProUGUI levelText;
    private BuildingVisualItem building;
    
    public int NextIncomeSpeedLevel => nextIncomeSpeedLevel;
    
    private int nextIncomeSpeedLevel;
    
    public void Init(BuildingVisualItem building)
    {
        this.building = building;
        // Holds the first threshold until RefreshLevelsBar runs.
        nextIncomeSpeedLevel = DBs.CommonSettings.BuildingsIncomeSpeedBoostsLevels.First();
    }
    
    private void RefreshLevelsBarVisuals(int levelsIndex)
    {
        // The theme is taken by list position WorldID. levelsIndex must be valid for all three
        // color lists.
        UITheme currentTheme = DBs.UIThemeDB.Themes[CachedPlayerData.WorldID];
           
        levelsBarImageBG.color = currentTheme.ScreenPanelLevelsBarBG[levelsIndex];
        levelsBarImageFill.color = currentTheme.ScreenPanelLevelsBarFill[levelsIndex];
        nextLevelBarImageBG.color = currentTheme.ScreenPanelLevelsBarBG[levelsIndex];
        nextLevelBarImageFill.color = currentTheme.ScreenPanelLevelsBarFill[levelsIndex];
        levelText.color = currentTheme.ScreenPanelLevelTextColors[levelsIndex];
    }

    /// <summary>
    /// Example with thresholds 25, 50, 100: at level 30 with next 50, previous is 25 and the fill
    /// is (30-25)/(50-25)=0.2. At level 10 with next 25, previous is 0 and the fill is 0.4.
    /// Image.fillAmount clamps results above 1.
    /// </summary>
    public void SetNextLevelBarImageFill(int buildingLevel)
    {
        if (buildingLevel != 0)
        {
            int indexOfNextIncomeLevel =
                DBs.CommonSettings.BuildingsIncomeSpeedBoostsLevels.IndexOf(nextIncomeSpeedLevel);
            int previousIncomeLevel = 0;
            if (indexOfNextIncomeLevel > 0)
            {
                previousIncomeLevel =
                    DBs.CommonSettings.BuildingsIncomeSpeedBoostsLevels[indexOfNextIncomeLevel - 1];
            }
        
            nextLevelBarImageFill.fillAmount = (float) (buildingLevel - previousIncomeLevel) /
                                               (float) (nextIncomeSpeedLevel - previousIncomeLevel);
        }
        else
        {
            nextLevelBarImageFill.fillAmount = 0;
        }
    }


    public void RefreshLevelsBar()
    {
        // The threshold used is the first one, in list order, that is greater than the level.
        bool exist = DBs.CommonSettings.BuildingsIncomeSpeedBoostsLevels.Exists(x => x > building.BuildingLevel);


        if (exist)
        {
            nextIncomeSpeedLevel = DBs.CommonSettings.BuildingsIncomeSpeedBoostsLevels.Find(x => x > building.BuildingLevel);
            int indexOfNextIncomeLevel = DBs.CommonSettings.BuildingsIncomeSpeedBoostsLevels.IndexOf(nextIncomeSpeedLevel);

            int indexInUIVisualInfos;
            // When the next threshold is the last entry, the bar is full and the color index is
            // the last entry of UIVisuals' LevelsBarBG.
            if (DBs.CommonSettings.BuildingsIncomeSpeedBoostsLevels.Count - 1 == indexOfNextIncomeLevel)
            {
                indexInUIVisualInfos = DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID].LevelsBarBG.Count - 1;
                levelsBarImageFill.fillAmount = 1; 
            }
            else
            {
                // Thresholds form color bands of six. Index 8 gives band 1 and fill (8%6)/5=0.4;
                // index 5 gives band 0 and fill 1.0.
                indexInUIVisualInfos = indexOfNextIncomeLevel / 6;
                levelsBarImageFill.fillAmount = (indexOfNextIncomeLevel % 6) / 5.0f;
            }
        
            RefreshLevelsBarVisuals(indexInUIVisualInfos);
        }
        else 
        {
           
            // Every threshold has been passed: next stays at the last one, the bar uses the last
            // theme color, and the fill is left unchanged.
            nextIncomeSpeedLevel = DBs.CommonSettings.BuildingsIncomeSpeedBoostsLevels.Last();
            RefreshLevelsBarVisuals(DBs.UIThemeDB.Themes[CachedPlayerData.WorldID].ScreenPanelLevelsBarFill.Count - 1);
        }

   
        levelText.text = building.BuildingLevel.ToString();
       
    }

    /// <summary>
    /// An unbought building hides every bar and the level text.
    /// </summary>
    public void SetBuildingBought(bool isBought)
    {
        nextLevelBarImageBG.gameObject.SetActive(isBought);
        nextLevelBarImageFill.gameObject.SetActive(isBought);

        levelsBarImageBG.gameObject.SetActive(isBought);
        levelsBarImageFill.gameObject.SetActive(isBought);

        levelText.gameObject.SetActive(isBought);
    }
}
