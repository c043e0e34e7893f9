/*
 * Builds the engineers tab on the existing engineers screen object. It adds a localized title, one
 * text for the engineers owned, one for those after a reset, and a reset button. The manager
 * receives both texts and the button's controller.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engineers screen: the engineers owned, those a reset would give, and the reset button.
/// </summary>
public static partial class GameSceneScreens
{
    private static UIEngineersScreenManager BuildEngineersScreen(GameSceneRefs refs)
    {
        GameObject screen = refs.EngineersScreen;
        SceneKit.LocalizedText("Title", screen, TermManager.GetScreenTitleTerm("engineers"));
        TextMeshProUGUI engineers = SceneKit.Text("Engineers", screen);
        TextMeshProUGUI engineersAfterReset = SceneKit.Text("EngineersAfterReset", screen);

        Button resetButton = SceneKit.Button("ResetButton", screen);
        // The reset button's normal and pressed backgrounds, its RESET label and its click
        // animation all sit on the button object, and all are handed to one controller.
        ResetWorldButtonController resetController = SceneKit.Add<ResetWorldButtonController>(resetButton.gameObject,
            "buttonNormalBG", SceneKit.Image("NormalBg", resetButton.gameObject),
            "buttonPressedBG", SceneKit.Image("PressedBg", resetButton.gameObject),
            "resetWorldText", SceneKit.Text("Label", resetButton.gameObject, "RESET"),
            "resetButtonAC", SceneKit.Add<Button3DClickAnimationController>(resetButton.gameObject));

        UIEngineersScreenManager manager = SceneKit.Add<UIEngineersScreenManager>(screen,
            "engineersText", engineers,
            "engineersAfterResetText", engineersAfterReset,
            "resetWorldButtonController", resetController);
        // The click is routed to the manager, so this listener can only be added after the manager
        // exists.
        resetButton.onClick.AddPersistentListener(manager.OnResetButton);
        return manager;
    }
}
