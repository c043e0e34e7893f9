using System.Collections.Generic;
using I2.Loc;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using CrimsonPlugins;
using IdleCore;
using Tutorial;

/// <summary>
/// Fortune wheel screen. A spin, paid with a rewarded video, sets the income multiplier of a
/// random segment and adds bonus time, up to the maximum.
/// </summary>
public class UIFortuneWheelScreenManager : MonoBehaviour
{
    [SerializeField, Required] private List<FortuneWheelMultiplierMultiplier> segments;
    [SerializeField, Required] private GameObject spinButton;
    [SerializeField, Required] private Localize spinButtonText;
    [SerializeField, Required] private Localize addBonusHoursText;
    [SerializeField, Required] private LocalizationParamsManager addBonusHoursTextParams;
    [SerializeField, Required] private Localize timerText;
    [SerializeField, Required] private LocalizationParamsManager timerTextParams;
    [SerializeField, Required] private TextMeshProUGUI multiplierText;

    private const int SecondsInHour = 3600;

    public void Init(TutorialData tutorialData)
    {
        tutorialData.SpinButton = spinButton;

        spinButtonText.SetTerm(TermManager.FortuneWheelSpinButton);
        addBonusHoursTextParams.SetParameterValue("HOURS", DBs.CommonSettings.FortuneWheelBonusTimeHours.ToString(), false);
        addBonusHoursText.SetTerm(TermManager.FortuneWheelAddBonusHours);
        RefreshBonus();
    }

    /// <summary>
    /// Taps while no video is ready do nothing.
    /// </summary>
    public void OnSpinButton()
    {
        if (AdAdapter.Instance.IsRewardedVideoReady())
        {
            AdAdapter.Instance.ShowRewardedVideo(OnVideoWatched);
        }
    }

    private void Update()
    {
        RefreshBonus();
    }

    private void OnVideoWatched(bool wasFullyWatched)
    {
        if (wasFullyWatched)
        {
            Spin();
        }
    }

    /// <summary>
    /// The bonus time is kept in seconds. With 4 bonus hours and a 12 hour cap, 10 hours left
    /// become 12.
    /// </summary>
    private void Spin()
    {
        FortuneWheelMultiplierMultiplier segment = segments[Random.Range(0, segments.Count)];

        double maxTimeLeft = DBs.CommonSettings.FortuneWheelMaxHours * SecondsInHour;
        double timeLeft = IdleCoreManager.Instance.UIReader.GetFortuneWheelBonusTimeLeft() + DBs.CommonSettings.FortuneWheelBonusTimeHours * SecondsInHour;

        IdleCoreManager.Instance.UIWriter.SetFortuneWheelMultiplier(segment.Multiplier);
        IdleCoreManager.Instance.UIWriter.SetFortuneWheelBonusTimeLeft(System.Math.Min(timeLeft, maxTimeLeft));

        // Raised so income displays pick up the new multiplier at once.
        CoreEventsUnityImpl.OnTotalIncomesChangedAction();
        RefreshBonus();
    }

    /// <summary>
    /// The timer term shows hours, minutes and seconds, minutes and seconds, or seconds only,
    /// whichever is the largest unit left.
    /// </summary>
    private void RefreshBonus()
    {
        bool isBonusActive = IdleCoreManager.Instance.UIReader.IsFortuneWheelBonusActive();
        timerText.gameObject.SetActive(isBonusActive);
        multiplierText.gameObject.SetActive(isBonusActive);

        if (isBonusActive)
        {
            multiplierText.text = $"x{IdleCoreManager.Instance.UIReader.GetFortuneWheelMultiplier()}";

            System.TimeSpan t = System.TimeSpan.FromSeconds(IdleCoreManager.Instance.UIReader.GetFortuneWheelBonusTimeLeft());
            timerTextParams.SetParameterValue("HOURS", ((int)t.TotalHours).ToString(), false);
            timerTextParams.SetParameterValue("MINUTES", t.Minutes.ToString(), false);
            timerTextParams.SetParameterValue("SECONDS", t.Seconds.ToString(), false);

            if (t.TotalHours >= 1)
            {
                timerText.SetTerm(TermManager.FortuneWheelTimerHMS);
            }
            else if (t.TotalMinutes >= 1)
            {
                timerText.SetTerm(TermManager.FortuneWheelTimerMS);
            }
            else
            {
                timerText.SetTerm(TermManager.FortuneWheelTimerS);
            }
        }
    }
}
