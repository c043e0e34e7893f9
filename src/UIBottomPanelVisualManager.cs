/*
 * Styles the bottom panel and keeps its fortune-wheel timer in step with the bonus. The top bar
 * takes the panel material once in InitialSetup. Each theme refresh recolours the buttons
 * background and swaps the pattern sprite. Every frame, Update asks the core whether the bonus is
 * active.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class UIBottomPanelVisualManager : UIRefreshableItem
{
    [SerializeField, Required] private UIFortuneWheelTimerVisualController timerController;
    [SerializeField, Required] private Image topBarBg;
    [SerializeField, Required] private Image topBarBgPattern;
    [SerializeField, Required] private Image buttonsBg;
    [SerializeField, Required] private System.Collections.Generic.List<UIMenuButtonVisualItem> menuButtons;

    public override void InitialSetup()
    {
        topBarBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.Panel);
    }

    public override void RefreshTheme(UITheme theme)
    {
        buttonsBg.color = theme.BottomPanelButtonsBg;

        topBarBgPattern.sprite = theme.BottomPanelBgPattern;
    }

    private void Update()
    {
        CheckTimer();
    }

    private void CheckTimer()
    {
        // Polled every frame, so the timer object follows the bonus state on the first frame after
        // that state changes.
        if (IdleCoreManager.Instance.UIReader.IsFortuneWheelBonusActive())
        {
            timerController.gameObject.SetActiveIfInactive();
        }
        else
        {
            timerController.gameObject.SetInactiveIfActive();
        }
    }
}
