/*
 * Builds the fortune wheel tab. It creates a wheel of image segments, each holding one multiplier
 * from WheelMultipliers, and a spin button with a localized text. It also adds parameterized texts
 * for the bonus hours to add and for the bonus timer, plus a plain multiplier text. The manager
 * receives the segments in index order, and the spin button's click is routed to it.
 */
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fortune wheel screen: the wheel's segments, the spin button, the bonus hours a spin adds
/// and the running bonus.
/// </summary>
public static partial class GameSceneScreens
{
    /// <summary>
    /// Segment i takes entry i, so Segment0 gets 2 and Segment7 gets 5. The array's length sets how
    /// many segments are made.
    /// </summary>
    private static readonly int[] WheelMultipliers = { 2, 3, 2, 4, 2, 3, 2, 5 };

    private static UIFortuneWheelScreenManager BuildFortuneWheelScreen(GameSceneRefs refs)
    {
        GameObject screen = refs.FortuneWheelScreen;
        SceneKit.LocalizedText("Title", screen, TermManager.GetScreenTitleTerm("fortune wheel"));

        GameObject wheel = SceneKit.Node("Wheel", screen);
        List<FortuneWheelMultiplierMultiplier> segments = new List<FortuneWheelMultiplierMultiplier>();
        for (int i = 0; i < WheelMultipliers.Length; i++)
        {
            segments.Add(SceneKit.Add<FortuneWheelMultiplierMultiplier>(SceneKit.Image("Segment" + i, wheel).gameObject,
                "multiplier", WheelMultipliers[i]));
        }

        Button spinButton = SceneKit.Button("SpinButton", screen);
        Localize spinButtonText = SceneKit.LocalizedText("SpinText", spinButton.gameObject, null);
        // These texts start with no term. The manager receives both the Localize component and its
        // params for each.
        LocalizationParamsManager addBonusHoursParams = ParamsText("AddBonusHours", screen, null);
        LocalizationParamsManager timerParams = ParamsText("BonusTimer", screen, null);

        UIFortuneWheelScreenManager manager = SceneKit.Add<UIFortuneWheelScreenManager>(screen,
            "segments", segments,
            "spinButton", spinButton.gameObject,
            "spinButtonText", spinButtonText,
            "addBonusHoursText", addBonusHoursParams.GetComponent<Localize>(),
            "addBonusHoursTextParams", addBonusHoursParams,
            "timerText", timerParams.GetComponent<Localize>(),
            "timerTextParams", timerParams,
            "multiplierText", SceneKit.Text("BonusMultiplier", screen));
        spinButton.onClick.AddPersistentListener(manager.OnSpinButton);
        return manager;
    }
}
