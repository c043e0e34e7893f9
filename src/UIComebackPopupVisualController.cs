using System;
using I2.Loc;
using Sirenix.OdinInspector;
using UnityEngine;
using CrimsonPlugins;
using IdleCore;

/// <summary>
/// Shows what was earned while the game was closed; a watched video doubles it. The very first
/// comeback on a device gets its own texts.
/// </summary>
public class UIComebackPopupVisualController : MonoBehaviour
{
    private const string FirstComebackSeenKey = "FIRST_COMEBACK_POPUP_SEEN";

    [SerializeField, Required] private Localize titleText;
    [SerializeField, Required] private Localize firstDescriptionText;
    [SerializeField, Required] private LocalizationParamsManager firstDescriptionParams;
    [SerializeField, Required] private Localize secondDescriptionText;
    [SerializeField, Required] private LocalizationParamsManager secondDescriptionParams;

    private double income;

    /// <summary>
    /// income was already added by the core; time is the absence in seconds.
    /// </summary>
    public void Init(double income, double time)
    {
        this.income = income;

        TimeSpan timeAway = TimeSpan.FromSeconds(time);
        Cash incomeCash = new Cash(income);

        firstDescriptionParams.SetParameterValue("DAYS", timeAway.Days.ToString(), false);
        firstDescriptionParams.SetParameterValue("HOURS", timeAway.Hours.ToString(), false);
        firstDescriptionParams.SetParameterValue("MINUTES", timeAway.Minutes.ToString(), false);
        secondDescriptionParams.SetParameterValue("INCOME", $"{incomeCash.ValueAsString().value} {incomeCash.ValueAsString().suffix}", false);

        if (PlayerPrefs.GetInt(FirstComebackSeenKey, 0) == 0)
        {
            titleText.SetTerm(TermManager.ComebackPopupFirstTitle);
            firstDescriptionText.SetTerm(GetFirstTimeAwayTerm(timeAway));
            secondDescriptionText.SetTerm(TermManager.ComebackPopupFirstText2);
            PlayerPrefs.SetInt(FirstComebackSeenKey, 1);
        }
        else
        {
            titleText.SetTerm(TermManager.ComebackPopupNextTitle);
            firstDescriptionText.SetTerm(TermManager.ComebackPopupNextText1);
            secondDescriptionText.SetTerm(TermManager.ComebackPopupNextText2);
        }
    }

    /// <summary>
    /// Taps while no video is ready do nothing. The popup stays open.
    /// </summary>
    public void OnVideoButton()
    {
        if (AdAdapter.Instance.IsRewardedVideoReady())
        {
            AdAdapter.Instance.ShowRewardedVideo(OnVideoWatched);
        }
    }

    public void OnCloseButton()
    {
        Hide();
    }

    private void OnVideoWatched(bool wasFullyWatched)
    {
        if (wasFullyWatched)
        {
            // Adding the income once more doubles what the absence earned.
            IdleCoreManager.Instance.UIWriter.ClaimDoubleUpVideoBonus(income);
            Hide();
        }
    }

    private void Hide()
    {
        gameObject.SetActive(false);
        PopupManager.Instance.IsAnyPopUpActive = false;
    }

    /// <summary>
    /// Whole days give the days-hours-minutes text, whole hours the hours-minutes text, and
    /// anything shorter the minutes text.
    /// </summary>
    private string GetFirstTimeAwayTerm(TimeSpan timeAway)
    {
        if (timeAway.Days > 0)
        {
            return TermManager.ComebackPopupFirstText1DHM;
        }
        if (timeAway.Hours > 0)
        {
            return TermManager.ComebackPopupFirstText1HM;
        }
        return TermManager.ComebackPopupFirstText1M;
    }
}
