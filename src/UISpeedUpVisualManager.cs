/*
 * Renders the speed-up button and its countdown bar. RefreshVisuals shows the holder only when
 * asked and when at least one listed object is active in the hierarchy. While the boost runs it
 * shows a draining fill; otherwise it shows a shining effect. InitialSetup assigns the shared
 * materials, and RefreshTheme recolours the outline and bar.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISpeedUpVisualManager : UIRefreshableItem
{
    [SerializeField] [Required] private GameObject holder;
    [SerializeField] [Required] private Image bgImage;
    [SerializeField] [Required] private Image buttonOutline;

    [SerializeField] [Required] private GameObject progressBarHolder;
    [SerializeField] [Required] private Image progressBarBg;
    [SerializeField] [Required] private Image progressBarFill;
    [SerializeField] [Required] private Image progressBarFillAnimation;
    [SerializeField] [Required] private Image progressBarOutline;

    [SerializeField] [Required] private UIShiningEffect shiningEffect;

    [SerializeField] [Required] private List<GameObject> requiredObjectsToBeVisible;

    public void Init()
    {
        holder.SetActive(false);
    }

    public override void InitialSetup()
    {
        bgImage.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.Panel);
        progressBarFillAnimation.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.FastProgressAnimation);
    }

    public override void RefreshTheme(UITheme theme)
    {
        buttonOutline.color = theme.ScreenHeaderMultibuyButtonBg;

        progressBarBg.color = theme.ScreenPanelIncomeBarBg;
        progressBarFill.color = theme.ScreenPanelIncomeBarFill;
        progressBarFillAnimation.color = theme.ScreenPanelIncomeBarAnimBgColor;
        progressBarOutline.color = theme.ScreenHeaderMultibuyButtonBg;
    }

    public void RefreshVisuals(bool isVisible, bool active, float progress)
    {
        // With an empty list, the button never shows.
        bool shouldShow = isVisible && requiredObjectsToBeVisible.FindAll(x => x.activeInHierarchy).Count > 0;
        holder.SetActive(shouldShow);
        
        if (shouldShow)
        {
            progressBarHolder.SetActive(active);
            progressBarFill.enabled = active;
            // The shine and the progress bar never appear together: the shine marks a ready boost,
            // the bar a running one.
            shiningEffect.SetVisible(!active);

            if (active)
            {
                // The fill drains as progress grows, so progress 0.25 leaves the bar
                // three-quarters full.
                progressBarFill.fillAmount = 1 - progress;
            }
        }
    }

    /// <summary>
    /// The tutorial receives the holder itself, the object that RefreshVisuals toggles.
    /// </summary>
    public GameObject GetObjectForTutorial()
    {
        return holder;
    }
}
