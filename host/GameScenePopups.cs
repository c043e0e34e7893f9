/*
 * Builds the popups of the game scene under one Popups node on the canvas and wires them into a
 * single PopupManager, whose fields are filled one by one with SceneKit.Set once each popup
 * exists. The plain popups are inactive nodes handed over as GameObjects. The speed-up, reset
 * offer, withdraw consent and EULA popups instead keep an active node for their manager, with an
 * inactive holder inside it. Most builders share one order: the component that owns the click
 * handlers is added first so the buttons can take its methods as listeners, and whatever needs
 * those buttons is set back on it afterwards. Build reads refs.SettingsScreenManager and fills
 * refs.PopupManager and four popup refs, which later steps of GameScene.Build read.
 */
using System.Collections.Generic;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The popups of the game scene: the PopupManager with the popups it opens, the speed-up, reset
/// offer, EULA and withdraw consent popups and the welcome popup. Each popup starts hidden.
/// </summary>
public static class GameScenePopups
{
    public static void Build(GameSceneRefs refs)
    {
        // The Popups node stays active so the PopupManager on it runs; only the popup nodes or
        // their holders below it are built inactive.
        GameObject popups = SceneKit.Node("Popups", refs.Canvas);
        PopupManager popupManager = SceneKit.Add<PopupManager>(popups);

        // The field names are plain strings, so each must match PopupManager's own field name by
        // hand; the compiler does not check them.
        SceneKit.Set(popupManager, "storyNoteInfoPopup", StoryNotePopup(popups));
        SceneKit.Set(popupManager, "comebackPopup", ComebackPopup(popups));
        SceneKit.Set(popupManager, "comingSoonPopup", ComingSoonPopup(popups));
        SceneKit.Set(popupManager, "resetPopup", ResetPopup(popups));
        SceneKit.Set(popupManager, "loadingPopup", LoadingPopup(popups));
        SceneKit.Set(popupManager, "shopAndInappPopup", ShopAndInAppPopup(popups));
        SceneKit.Set(popupManager, "rateUsPopup", RateUsPopup(popups));
        // Filled by GameSceneScreens.Build, which GameScene.Build calls before this method; if the
        // two calls were swapped, the manager would be handed null here.
        SceneKit.Set(popupManager, "settingsScreenManager", refs.SettingsScreenManager);

        // Kept in refs for later steps: GameScene.BuildSpeedUp reads the speed-up popup manager,
        // and the UIManager takes the reset offer, withdraw consent and welcome ones. Of these
        // four, only the first three are also set on the popup manager.
        refs.SpeedUpPopupManager = SpeedUpPopup(popups);
        refs.ResetOfferPopupManager = ResetOfferPopup(popups);
        refs.WithdrawConsentPopupManager = WithdrawConsentPopup(popups);
        refs.WelcomePopup = WelcomePopup(popups);
        SceneKit.Set(popupManager, "speedUpPopupManager", refs.SpeedUpPopupManager);
        SceneKit.Set(popupManager, "resetOfferPopupManager", refs.ResetOfferPopupManager);
        SceneKit.Set(popupManager, "withdrawConsentPopupManager", refs.WithdrawConsentPopupManager);
        // The EULA popup manager is kept only by the popup manager; refs does not hold it.
        SceneKit.Set(popupManager, "eulaPopupManager", EulaPopup(popups));

        // Assigned last. The buildings header is built before this, so its settings button reads
        // this field only when tapped.
        refs.PopupManager = popupManager;
    }

    private static GameObject StoryNotePopup(GameObject parent)
    {
        GameObject popup = SceneKit.Node("StoryNotePopup", parent, false);
        UIStoryNoteInfoPopupVisualController controller = SceneKit.Add<UIStoryNoteInfoPopupVisualController>(popup,
            "titleText", SceneKit.LocalizedText("StoryNotePopupTitle", popup),
            "storyNoteText", SceneKit.LocalizedText("StoryNotePopupText", popup));
        // The close handler belongs to the controller, so a tap and the back key both reach the
        // same method.
        CloseButton("StoryNoteClose", popup, controller.OnCloseButton);
        return popup;
    }

    private static GameObject ComebackPopup(GameObject parent)
    {
        GameObject popup = SceneKit.Node("ComebackPopup", parent, false);
        Localize title = SceneKit.LocalizedText("ComebackTitle", popup);
        Localize firstDescription = SceneKit.LocalizedText("ComebackText1", popup);
        Localize secondDescription = SceneKit.LocalizedText("ComebackText2", popup);
        // Each description gets a LocalizationParamsManager on the same object as its Localize,
        // which is where I2 looks for that text's parameters; the title gets none.
        UIComebackPopupVisualController controller = SceneKit.Add<UIComebackPopupVisualController>(popup,
            "titleText", title,
            "firstDescriptionText", firstDescription,
            "firstDescriptionParams", SceneKit.Add<LocalizationParamsManager>(firstDescription.gameObject),
            "secondDescriptionText", secondDescription,
            "secondDescriptionParams", SceneKit.Add<LocalizationParamsManager>(secondDescription.gameObject));
        // The video button has no back-key support; only the close button reacts to back.
        SceneKit.Button("ComebackDoubleVideo", popup, controller.OnVideoButton);
        CloseButton("ComebackClose", popup, controller.OnCloseButton);
        return popup;
    }

    private static GameObject ComingSoonPopup(GameObject parent)
    {
        GameObject popup = SceneKit.Node("ComingSoonPopup", parent, false);
        UIComingSoonPopup controller = SceneKit.Add<UIComingSoonPopup>(popup, "titleText", SceneKit.LocalizedText("ComingSoonTitle", popup));
        // The body is a fixed, unlocalized string, unlike the localized title.
        SceneKit.Text("ComingSoonText", popup, "Coming soon");
        CloseButton("ComingSoonClose", popup, controller.OnCloseButton);
        return popup;
    }

    private static GameObject ResetPopup(GameObject parent)
    {
        GameObject popup = SceneKit.Node("ResetPopup", parent, false);
        // UIResetPopup is added before its buttons so that they can take its handlers; the visual
        // controller that needs those buttons is set back on it at the end.
        UIResetPopup resetPopup = SceneKit.Add<UIResetPopup>(popup);
        SceneKit.Text("ResetText", popup, "Reset this world and earn engineers?");
        Button yes = SceneKit.Button("ResetYes", popup, resetPopup.OnYesButton);
        // No is a CloseButton, so the back key answers no; Yes gets no back support.
        Button no = CloseButton("ResetNo", popup, resetPopup.OnCloseButton);
        // Each label and its shadow are separate texts with the same string, both children of
        // their own button.
        UIResetPopupButtonsVisualController buttons = SceneKit.Add<UIResetPopupButtonsVisualController>(popup,
            "yesButton", yes.gameObject,
            "noButton", no.gameObject,
            "yesButtonText", SceneKit.Text("ResetYesText", yes.gameObject, "YES"),
            "yesButtonTextShadow", SceneKit.Text("ResetYesTextShadow", yes.gameObject, "YES"),
            "noButtonText", SceneKit.Text("ResetNoText", no.gameObject, "NO"),
            "noButtonTextShadow", SceneKit.Text("ResetNoTextShadow", no.gameObject, "NO"));
        SceneKit.Set(resetPopup, "uIResetPopupButtonsVisualController", buttons);
        return popup;
    }

    private static GameObject LoadingPopup(GameObject parent)
    {
        // No controller and no close button: nothing inside this popup can close it.
        GameObject popup = SceneKit.Node("LoadingPopup", parent, false);
        SceneKit.Text("LoadingText", popup, "Loading...");
        return popup;
    }

    private static GameObject ShopAndInAppPopup(GameObject parent)
    {
        GameObject popup = SceneKit.Node("ShopAndInAppPopup", parent, false);
        UIShopAndInAppPopupVisualController controller = SceneKit.Add<UIShopAndInAppPopupVisualController>(popup,
            "titleBg", SceneKit.Image("ShopPopupTitleBg", popup),
            "mainAreaBg", SceneKit.Image("ShopPopupMainAreaBg", popup),
            "titleText", SceneKit.LocalizedText("ShopPopupTitle", popup),
            "titleShadowText", SceneKit.LocalizedText("ShopPopupTitleShadow", popup),
            "firstDescriptionText", SceneKit.LocalizedText("ShopPopupText1", popup),
            "secondDescriptionText", SceneKit.LocalizedText("ShopPopupText2", popup));
        CloseButton("ShopPopupClose", popup, controller.OnCloseButton);
        return popup;
    }

    private static GameObject RateUsPopup(GameObject parent)
    {
        GameObject popup = SceneKit.Node("RateUsPopup", parent, false);
        // The item is added with only its message text, so the two buttons can take its handlers;
        // its other fields are set once those buttons exist.
        RateUsPopUpItem item = SceneKit.Add<RateUsPopUpItem>(popup, "messageText", SceneKit.Text("RateUsMessage", popup));
        Button rateUs = SceneKit.Button("RateUs", popup, item.OnRateUsButtonClicked);
        // Ignoring goes through a CloseButton, so the back key acts as no thanks.
        Button noThanks = CloseButton("RateUsNoThanks", popup, item.OnIgnoreButtonClicked);
        SceneKit.Set(item, "rateUsButton", rateUs.gameObject);
        // Each button gets a main and a pressed background as its children, and the item holds
        // both.
        SceneKit.Set(item, "rateUsButtonMainBG", SceneKit.Image("RateUsMainBG", rateUs.gameObject));
        SceneKit.Set(item, "rateUsButtonPressedBG", SceneKit.Image("RateUsPressedBG", rateUs.gameObject));
        SceneKit.Set(item, "rateUsButtonText", SceneKit.Text("RateUsText", rateUs.gameObject, "RATE US"));
        SceneKit.Set(item, "noThanksButton", noThanks.gameObject);
        SceneKit.Set(item, "noThanksButtonMainBG", SceneKit.Image("NoThanksMainBG", noThanks.gameObject));
        SceneKit.Set(item, "noThanksButtonPressedBG", SceneKit.Image("NoThanksPressedBG", noThanks.gameObject));
        SceneKit.Set(item, "noThanksButtonText", SceneKit.Text("NoThanksText", noThanks.gameObject, "NO THANKS"));
        SceneKit.Set(item, "popUpImage", SceneKit.Image("RateUsImage", popup));
        SceneKit.Set(item, "popUpIcon", SceneKit.Image("RateUsIcon", popup));
        return popup;
    }

    /// <summary>
    /// The manager and its visual manager stay active; they show and hide the holder.
    /// </summary>
    private static UISpeedUpPopupManager SpeedUpPopup(GameObject parent)
    {
        GameObject popup = SceneKit.Node("SpeedUpPopup", parent);
        UISpeedUpPopupManager manager = SceneKit.Add<UISpeedUpPopupManager>(popup);
        GameObject holder = SceneKit.Node("SpeedUpPopupHolder", popup, false);
        // The visual manager sits on the active popup node, not on the holder, and is handed the
        // holder together with every part built inside it.
        UISpeedUpPopupVisualManager visualManager = SceneKit.Add<UISpeedUpPopupVisualManager>(popup,
            "holder", holder,
            "titleBg", SceneKit.Image("SpeedUpPopupTitleBg", holder),
            "contentBg", SceneKit.Image("SpeedUpPopupContentBg", holder),
            "descriptionText", SceneKit.Text("SpeedUpPopupText", holder),
            "videoButton", Orange3DButton("SpeedUpPopupVideo", holder, manager.OnVideoButton),
            "freeButton", Orange3DButton("SpeedUpPopupFree", holder, manager.OnFreeButton),
            "noButton", Orange3DButton("SpeedUpPopupNo", holder, manager.OnCloseButton, true));
        // The manager existed before the buttons that call it, so its visual manager can only be
        // attached here.
        SceneKit.Set(manager, "visualManager", visualManager);
        return manager;
    }

    private static UIResetOfferPopupManager ResetOfferPopup(GameObject parent)
    {
        GameObject popup = SceneKit.Node("ResetOfferPopup", parent);
        UIResetOfferPopupManager manager = SceneKit.Add<UIResetOfferPopupManager>(popup);
        GameObject holder = SceneKit.Node("ResetOfferHolder", popup, false);
        // The title and its shadow carry the same fixed string; only the description gets a
        // LocalizationParamsManager, on its own object.
        TextMeshProUGUI title = SceneKit.Text("ResetOfferTitle", holder, "MORE ENGINEERS");
        TextMeshProUGUI description = SceneKit.Text("ResetOfferText", holder);
        UIResetOfferPopupVisualManager visualManager = SceneKit.Add<UIResetOfferPopupVisualManager>(popup,
            "holder", holder,
            "titleBg", SceneKit.Image("ResetOfferTitleBg", holder),
            "mainAreaBg", SceneKit.Image("ResetOfferMainAreaBg", holder),
            "title", title,
            "titleShadow", SceneKit.Text("ResetOfferTitleShadow", holder, "MORE ENGINEERS"),
            "descriptionText", description,
            "videoButton", Orange3DButton("ResetOfferVideo", holder, manager.OnVideoButton),
            "noButton", Orange3DButton("ResetOfferNo", holder, manager.OnCloseButton, true),
            "localizationParamsManager", SceneKit.Add<LocalizationParamsManager>(description.gameObject));
        SceneKit.Set(manager, "visualManager", visualManager);
        return manager;
    }

    private static UIWithdrawConsentPopupManager WithdrawConsentPopup(GameObject parent)
    {
        // Same layout as the speed-up popup: an active node for the manager and a holder that
        // starts hidden.
        GameObject popup = SceneKit.Node("WithdrawConsentPopup", parent);
        UIWithdrawConsentPopupManager manager = SceneKit.Add<UIWithdrawConsentPopupManager>(popup);
        GameObject holder = SceneKit.Node("WithdrawConsentHolder", popup, false);
        UIWithdrawConsentPopupVisualManager visualManager = SceneKit.Add<UIWithdrawConsentPopupVisualManager>(popup,
            "holder", holder,
            "mainAreaBg", SceneKit.Image("WithdrawConsentMainAreaBg", holder),
            "title", SceneKit.Text("WithdrawConsentTitle", holder, "CONSENT WITHDRAWN"),
            "titleShadow", SceneKit.Text("WithdrawConsentTitleShadow", holder, "CONSENT WITHDRAWN"),
            "descriptionText", SceneKit.Text("WithdrawConsentText", holder, "Consent withdrawn. Quit the game, or accept the terms again to play."),
            "quitButton", Orange3DButton("WithdrawConsentQuit", holder, manager.OnQuitButton));
        // The close button sits inside the holder, so it hides with it. The quit button gets no
        // back support, so the back key closes rather than quits.
        CloseButton("WithdrawConsentClose", holder, manager.OnCloseButton);
        SceneKit.Set(manager, "visualManager", visualManager);
        return manager;
    }

    private static UIEulaPopupManager EulaPopup(GameObject parent)
    {
        // There is no visual manager here; the manager takes the holder directly.
        GameObject popup = SceneKit.Node("EulaPopup", parent);
        UIEulaPopupManager manager = SceneKit.Add<UIEulaPopupManager>(popup);
        GameObject holder = SceneKit.Node("EulaHolder", popup, false);
        SceneKit.Text("EulaText", holder, "Accept the terms of service and the privacy policy to play.");
        // Accept gets no back support and there is no close button, so accept is the only button
        // this popup offers.
        SceneKit.Button("EulaAccept", holder, manager.OnAcceptButton);
        SceneKit.Set(manager, "holder", holder);
        return manager;
    }

    private static WelcomePopUpItem WelcomePopup(GameObject parent)
    {
        // Kept in refs for the UIManager; it is not handed to the popup manager.
        GameObject popup = SceneKit.Node("WelcomePopup", parent, false);
        WelcomePopUpItem item = SceneKit.Add<WelcomePopUpItem>(popup);
        SceneKit.Text("WelcomeText", popup, "Welcome!");
        Button begin = SceneKit.Button("WelcomeBegin", popup, item.OnBeginButtonClick);
        SceneKit.Set(item, "beginButtonMainBG", SceneKit.Image("WelcomeBeginMainBG", begin.gameObject));
        SceneKit.Set(item, "beginButtonPressedBG", SceneKit.Image("WelcomeBeginPressedBG", begin.gameObject));
        return item;
    }

    /// <summary>
    /// A close button that the back key also presses.
    /// </summary>
    private static Button CloseButton(string name, GameObject parent, UnityAction onClick)
    {
        Button button = SceneKit.Button(name, parent, onClick);
        // Given the button, BackButtonSupport presses it on back, whereas the canvas one made in
        // GameScene.Build is given an action instead.
        SceneKit.Add<BackButtonSupport>(button.gameObject, "button", button);
        return button;
    }

    /// <summary>
    /// A 3D button: its Button is made interactable by the visuals' state, and its normal and
    /// pressed images are children.
    /// </summary>
    private static UIOrange3DButtonVisuals Orange3DButton(string name, GameObject parent, UnityAction onClick, bool closes = false)
    {
        UIOrange3DButtonVisuals visuals = SceneKit.Button3D<UIOrange3DButtonVisuals>(name, parent);
        // Button3D puts the Button on the same object as the visuals, so it is fetched there and
        // the click handler is added to it.
        Button button = visuals.GetComponent<Button>();
        button.onClick.AddPersistentListener(onClick);
        // Only the no buttons pass closes = true; the quit, video and free buttons stay tap-only.
        if (closes)
        {
            SceneKit.Add<BackButtonSupport>(visuals.gameObject, "button", button);
        }
        return visuals;
    }
}
