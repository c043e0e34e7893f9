/*
 * Controls the speed-up popup's buttons. Init stores the owner's apply callback and gives the
 * visuals a video-readiness check. A free claim, or a fully watched rewarded video, runs the
 * callback and hides the popup; closing only hides it.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class UISpeedUpPopupManager : MonoBehaviour
{
    [SerializeField] [Required] private UISpeedUpPopupVisualManager visualManager;

    private System.Action applyMultiplier;

    public void Init(System.Action applyMultiplier)
    {
        this.applyMultiplier = applyMultiplier;

        visualManager.Init(ShouldBeVideoButtonActive);
    }

    public void Show(bool isFree, int multiplier, int seconds)
    {
        visualManager.Show(isFree, multiplier, seconds);
    }

    public void OnFreeButton()
    {
        ApplyMultiplierAndHide();
    }

    public void OnVideoButton()
    {
        // The video opens only when one is ready, so a tap with none loaded does nothing.
        if (CrimsonPlugins.AdAdapter.Instance.IsRewardedVideoReady())
        {
            CrimsonPlugins.AdAdapter.Instance.ShowRewardedVideo(OnVideoWatched);
        }
    }

    public void OnCloseButton()
    {
        Hide();
    }

    private void Hide()
    {
        visualManager.Hide();
        // Clears the popup manager's busy flag so that other popups can display again.
        PopupManager.Instance.IsAnyPopUpActive = false;
    }

    private void OnVideoWatched(bool fully)
    {
        // A video that was not fully watched leaves the popup open with no reward.
        if (fully)
        {
            ApplyMultiplierAndHide();
        }
    }

    private void ApplyMultiplierAndHide()
    {
        applyMultiplier();
        Hide();
    }

    public GameObject GetClaimForFreeButton()
    {
        return visualManager.GetClaimForFreeButton();
    }

    private bool ShouldBeVideoButtonActive()
    {
        return CrimsonPlugins.AdAdapter.Instance.IsRewardedVideoReady();
    }
}
