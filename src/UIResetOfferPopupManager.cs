/*
 * Runs the reset-offer popup, which offers extra engineers for watching a rewarded video. Show
 * works out and shows the bonus; the video button plays an ad if one is ready. A full watch adds
 * the bonus, zeroes it and hides the popup. Closing or applying the bonus also clears the
 * popup-active flag.
 */
using UnityEngine;
using IdleCore;
using CrimsonPlugins;
using Sirenix.OdinInspector;

public class UIResetOfferPopupManager : MonoBehaviour
{
    [SerializeField]
    [Required]
    private UIResetOfferPopupVisualManager visualManager;

    private Cash bonusToAddAfterVideoWatched;
    
    public void Init()
    {
        // Passes the ad-readiness check as a delegate, so the video button can ask whether it
        // should be active.
        visualManager.Init(ShouldBeVideoButtonActive);
    }

    public void Show(Cash engineersGained)
    {
        // The bonus is a whole number of engineers. Example: 137 gained with a multiplier of 0.5
        // gives 68.5, floored to 68.
        bonusToAddAfterVideoWatched = System.Math.Floor(engineersGained.Value * DBs.CommonSettings.ResetOfferEngineersBonusMultiplier);
        visualManager.Show(bonusToAddAfterVideoWatched);
    }

    public void OnVideoButton()
    {
        // With no video ready the press does nothing, and the popup stays open.
        if (AdAdapter.Instance.IsRewardedVideoReady())
        {
            AdAdapter.Instance.ShowRewardedVideo(OnVideoWatched);
        }
    }

    public void OnCloseButton()
    {
        Hide();
    }

    private void Hide()
    {
        visualManager.Hide();
        PopupManager.Instance.IsAnyPopUpActive = false;
    }

    private void OnVideoWatched(bool wasFullyWatched)
    {
        if (wasFullyWatched)
        {
            ApplyBonusAndHide();
        }
    }

    private void ApplyBonusAndHide()
    {
        IdleCoreManager.Instance.UIWriter.AddEngineers(bonusToAddAfterVideoWatched.Value);
        // Zeroing the bonus means any later callback for the same offer would add no engineers.
        bonusToAddAfterVideoWatched = 0;

        Hide();
    }

    private bool ShouldBeVideoButtonActive() => AdAdapter.Instance.IsRewardedVideoReady();
}
