/*
 * Builds the settings popup under the canvas, not on a tab screen object. A Settings node carries
 * the managers, while a SettingsScreen holder child carries everything visible. Music and sounds
 * are toggle buttons, each holding an on text and an off text. The blue and yellow 3D buttons get
 * shadowed labels, and each click goes to a method of the manager. The visual manager receives the
 * on/off texts, the images, the list of blue buttons and the user ID params. The screen manager
 * receives the visual manager, the holder, a debug console button and the tutorial controller from
 * the refs.
 */
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings screen, opened as a popup by the header's settings button: the manager stays
/// active and shows or hides its holder.
/// </summary>
public static partial class GameSceneScreens
{
    private static UISettingsScreenManager BuildSettingsScreen(GameSceneRefs refs)
    {
        GameObject settings = SceneKit.Node("Settings", refs.Canvas);
        UISettingsScreenManager manager = SceneKit.Add<UISettingsScreenManager>(settings);
        // The holder is created with the false flag and is passed to the screen manager as holder,
        // the part it shows or hides.
        GameObject holder = SceneKit.Node("SettingsScreen", settings, false);

        Image bg = SceneKit.Image("Bg", holder);
        Image bgDarker = SceneKit.Image("BgDarker", holder);
        Image titleBg = SceneKit.Image("TitleBg", holder);
        SceneKit.LocalizedText("Title", holder, TermManager.GetScreenTitleTerm("settings"));

        Button music = SceneKit.Button("MusicButton", holder, manager.OnMusicToggleButton);
        // The on and off texts are both children of one button. The visual manager receives them
        // as musicIconOn and musicIconOff.
        TextMeshProUGUI musicOn = SceneKit.Text("MusicOn", music.gameObject, "MUSIC ON");
        TextMeshProUGUI musicOff = SceneKit.Text("MusicOff", music.gameObject, "MUSIC OFF");
        Button sounds = SceneKit.Button("SoundsButton", holder, manager.OnSFXToggleButton);
        TextMeshProUGUI sfxOn = SceneKit.Text("SoundsOn", sounds.gameObject, "SOUNDS ON");
        TextMeshProUGUI sfxOff = SceneKit.Text("SoundsOff", sounds.gameObject, "SOUNDS OFF");

        UIBlueSettings3DButtonVisuals privacyPolicy = BlueButton("PrivacyPolicyButton", holder, "PRIVACY POLICY");
        Wire(privacyPolicy, manager.OnPrivacyPolicyButton);
        UIBlueSettings3DButtonVisuals termsOfService = BlueButton("TermsOfServiceButton", holder, "TERMS OF SERVICE");
        Wire(termsOfService, manager.OnTermsOfServiceButton);
        UIBlueSettings3DButtonVisuals restore = BlueButton("RestorePurchasesButton", holder, "RESTORE PURCHASES");
        Wire(restore, manager.OnRestorePurchasesButton);
        UIBlueSettings3DButtonVisuals skipTutorial = BlueButton("SkipTutorialButton", holder, "SKIP TUTORIAL");
        Wire(skipTutorial, manager.OnSkipTutorialButton);
        UIBlueSettings3DButtonVisuals withdrawConsent = BlueButton("WithdrawConsentButton", holder, "WITHDRAW CONSENT");
        Wire(withdrawConsent, manager.OnWithdrawConsentButton);

        // The user ID button has no fixed label. Its text is the Settings/user_id term with
        // parameters, and the visual manager receives both that text and its params.
        UIBlueSettings3DButtonVisuals userID = SceneKit.Button3D<UIBlueSettings3DButtonVisuals>("UserIDButton", holder);
        LocalizationParamsManager userIDParams = ParamsText("UserID", userID.gameObject, "Settings/user_id");
        Shadow(userID, userIDParams.GetComponent<TextMeshProUGUI>());
        Wire(userID, manager.OnUserIDButton);

        UIYellowSettings3DButtonVisuals achievements = SceneKit.Button3D<UIYellowSettings3DButtonVisuals>("AchievementsButton", holder);
        Shadow(achievements, SceneKit.Text("Label", achievements.gameObject, "ACHIEVEMENTS"));
        Wire(achievements, manager.OnAchievmentsButton);

        // No click handler is attached here. This button is only handed to the screen manager as
        // hiddenDebugConsoleButton.
        Button debugConsole = SceneKit.Button("DebugConsoleButton", holder);

        // Closing calls manager.Hide, and the BackButtonSupport on the same object is given this
        // button.
        Button close = SceneKit.Button("SettingsCloseButton", holder, manager.Hide);
        SceneKit.Add<BackButtonSupport>(close.gameObject, "button", close);

        // blueButtons lists all six blue buttons, the user ID button included. The yellow
        // achievements button is passed on its own.
        UISettingsScreenVisualManager visualManager = SceneKit.Add<UISettingsScreenVisualManager>(settings,
            "musicIconOn", musicOn.gameObject,
            "musicIconOff", musicOff.gameObject,
            "sfxIconOn", sfxOn.gameObject,
            "sfxIconOff", sfxOff.gameObject,
            "userIDText", userIDParams.GetComponent<TextMeshProUGUI>(),
            "restoreButton", restore.gameObject,
            "withdrawConsentButton", withdrawConsent.gameObject,
            "skipTutorialButton", skipTutorial.gameObject,
            "bgImage", bg,
            "bgDarkerImage", bgDarker,
            "titleBg", titleBg,
            "blueButtons", new System.Collections.Generic.List<UIBlueSettings3DButtonVisuals>
            {
                privacyPolicy, termsOfService, restore, skipTutorial, withdrawConsent, userID
            },
            "achievementsButton", achievements,
            "userIDTextParams", userIDParams);

        return SceneKit.Add<UISettingsScreenManager>(settings,
            "visualManager", visualManager,
            "hiddenDebugConsoleButton", debugConsole,
            "holder", holder,
            "tutorialController", refs.TutorialController);
    }

    /// <summary>
    /// Makes a blue 3D button with one shadowed Label text. It is used for the five blue buttons
    /// that have fixed labels.
    /// </summary>
    private static UIBlueSettings3DButtonVisuals BlueButton(string name, GameObject parent, string label)
    {
        UIBlueSettings3DButtonVisuals button = SceneKit.Button3D<UIBlueSettings3DButtonVisuals>(name, parent);
        Shadow(button, SceneKit.Text("Label", button.gameObject, label));
        return button;
    }
}
