/*
 * Drives the panel that moves the player to the next world, either by normal advance or by a
 * faster jump-now that needs a rewarded video unless free mode is on. Both paths show a
 * coming-soon popup instead once the next world ID reaches 4. Otherwise they fade the screen to
 * white and call TryGoToNextWorld with a cost modifier: normalCostModifier for advance,
 * fastCostmodifier for a watched video, and 0 in free mode. Theme refresh swaps the localized
 * title and tints the backgrounds.
 */
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using TMPro;
using System.Linq;
using IdleCore;
using Tutorial;
using CA;
using CrimsonPlugins;

public class UINextEraVisualItem : UIRefreshableItem
{
    [SerializeField]
    [Required]
    private NextEraButtonController nextEraButtonController;
    [SerializeField]
    [Required]
    private JumpNowButtonController jumpNowButtonController;
    [SerializeField]
    [Required]
    private Image titleBg;
    [SerializeField]
    [Required]
    private TextMeshProUGUI title;
    [SerializeField]
    [Required]
    private Image advanceTextBg;
    [SerializeField]
    [Required]
    private TextMeshProUGUI advanceText;
    [SerializeField]
    [Required]
    private Image orBg;
    [SerializeField]
    [Required]
    private TextMeshProUGUI orText;
    [SerializeField]
    [Required]
    private I2.Loc.Localize localizeTitle;

    /// <summary>
    /// Set and cleared through TurnOnFreeJumpNow and TurnOffFreeJumpNow, which also switch the
    /// jump-now button's own free mode so the flag and the button look stay in step.
    /// </summary>
    private bool freeJumpNow = false;
    [SerializeField]
    private double normalCostModifier = 1;
    [SerializeField]
    private double fastCostmodifier = 0.5;

    /// <summary>
    /// Hands the jump-now button object and this panel to the tutorial data, then initializes both
    /// button controllers.
    /// </summary>
    public void Init(TutorialData tutorialData)
    {
        tutorialData.JumpNowToNextEraButton = jumpNowButtonController.gameObject;
        tutorialData.NextEraVisualItem = this;

        nextEraButtonController.Init();
        jumpNowButtonController.Init();
    }

    public void OnAdvanceToNextEraButton()
    {
        // Example: WorldID 2 gives 3 < 4, so the advance goes ahead; WorldID 3 gives 4, so the
        // coming-soon popup names the theme whose WorldID is 4.
        if (CachedPlayerData.WorldID + 1 < 4)
        {
            // The world change runs in callbackWhenCovered, so it happens while the white fade
            // hides the screen.
            ScreenFader.Instance.FadeInOut(0.3f, 0.3f, Color.white, 0.1f, callbackWhenCovered: () =>
            {
                IdleCoreManager.Instance.UIWriter.TryGoToNextWorld(normalCostModifier);
            });
        }
        else
        {
            PopupManager.Instance.TryDisplayComingSoonPopup(DBs.UIThemeDB.Themes.FirstOrDefault(x => x.WorldID == CachedPlayerData.WorldID + 1).WorldName);
        }
    }

    public void OnJumpNowToNextEraButton()
    {
        if (CachedPlayerData.WorldID +1 < 4)
        {
            // In free mode the ad is skipped and the watched-video path runs at once as if the
            // video was fully watched.
            if (freeJumpNow)
            {
                OnVideoWatched(true);
                return;
            }

            AdAdapter.Instance.ShowRewardedVideo(OnVideoWatched);
        }
        else
        {
            PopupManager.Instance.TryDisplayComingSoonPopup(DBs.UIThemeDB.Themes.FirstOrDefault(x => x.WorldID == CachedPlayerData.WorldID + 1).WorldName);
        }
    }

    public void TurnOnFreeJumpNow()
    {
        freeJumpNow = true;
        jumpNowButtonController.TurnOnFreeMode();
    }
    public void TurnOffFreeJumpNow()
    {
        freeJumpNow = false;
        jumpNowButtonController.TurnOffFreeMode();
    }

    /// <summary>
    /// Only a fully watched video moves the player on; a partly watched one does nothing.
    /// </summary>
    private void OnVideoWatched(bool wasFullyWatched)
    {
        if (wasFullyWatched)
        {
            // The modifier is read before the fade starts, so the callback uses the free-mode
            // state from the moment the video ended.
            var costModifier = freeJumpNow ? 0 : fastCostmodifier;

            ScreenFader.Instance.FadeInOut(0.3f, 0.3f, Color.white, 0.1f, callbackWhenCovered: () =>
            {
                IdleCoreManager.Instance.UIWriter.TryGoToNextWorld(costModifier);
            });
        }
    }

    public override void InitialSetup()
    {
        
    }

    public override void RefreshTheme(UITheme theme)
    {
        localizeTitle.SetTerm(TermManager.GetWorldTerm(theme.NextWorldName));
        titleBg.color = theme.FortuneWheelButtonsOutline;
        orBg.color = theme.FortuneWheelButtonsOutline;
        advanceTextBg.color = theme.FortuneWheelButtonsOutline;
    }
}
