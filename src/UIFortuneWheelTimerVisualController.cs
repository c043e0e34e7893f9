/*
 * Shows the remaining fortune wheel bonus time as hours and minutes in a localized timer text.
 * While enabled, a coroutine refreshes it once a second, and disabling stops all its coroutines.
 * InitialSetup gives the background its own material and refreshes once. Nothing is written while
 * the bonus is inactive or IdleCoreManager.Instance is null, so the text keeps its last values.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;
using Sirenix.OdinInspector;
using System;
using System.Collections;

public class UIFortuneWheelTimerVisualController : UIRefreshableItem
{
    [SerializeField, Required] private Image timerBG;
    [SerializeField, Required] private TextMeshProUGUI timerText;
    [SerializeField, Required] private LocalizationParamsManager timerTextParams;

    private object timeleftBG;

    public override void InitialSetup()
    {
        // Each timer gets a new material instance, so theme colors set on it affect only this
        // background.
        timerBG.material = MaterialsFactory.Instance.GetNewInstantiatedMaterial(InstantiableMaterialType.ObjectWith3Colors);
        TryRefreshTimer();
    }

    public override void RefreshTheme(UITheme theme)
    {
        timerBG.material.SetColors(theme.BottomPanelTimerColors);
        timerText.color = theme.BottomPanelTimerTextColor;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(RefreshCor());
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        StopAllCoroutines();
    }

    private IEnumerator RefreshCor()
    {
        while (true)
        {
            TryRefreshTimer();
            yield return new WaitForSeconds(1);
        }
    }

    private void TryRefreshTimer()
    {
        if (IdleCoreManager.Instance != null)
        {
            if (IdleCoreManager.Instance.UIReader.IsFortuneWheelBonusActive())
            {
                double totalSeconds = IdleCoreManager.Instance.UIReader.GetFortuneWheelBonusTimeLeft();
                // For example 3725 seconds gives 1 hour and 2 minutes; leftover seconds are not
                // shown.
                TimeSpan t = TimeSpan.FromSeconds(totalSeconds);
                timerTextParams.SetParameterValue("HOURS", t.Hours.ToString(), true);
                timerTextParams.SetParameterValue("MINUTES", t.Minutes.ToString(), true);
            }
        }
    }
}
