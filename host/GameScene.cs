using System.Collections.Generic;
using I2.Loc;
using IdleSpaceUI;
using TMPro;
using Tutorial;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene: its root, the world backdrop, the core, the tabs and their screens' holders,
/// the bottom panel, the speed-up button, the tutorial, the fader, the debug panel and the
/// UIManager. The screens and the popups are built by GameSceneScreens and GameScenePopups.
/// </summary>
public static class GameScene
{
    private const int WORLDS_COUNT = 6;
    private const int PLANES_COUNT = 10;
    private const int UPGRADE_PREVIEWS_COUNT = 6;

    public static void Build()
    {
        GameSceneRefs refs = new GameSceneRefs();
        refs.Root = SceneKit.Node("GameScene", (Transform)null, false);
        refs.Templates = SceneKit.Node("Templates", refs.Root, false);

        // The backdrop listens for the world spawn, so it wakes before the core raises it.
        BuildWorlds(refs);
        SceneKit.Add<IdleCoreManager>(SceneKit.Node("IdleCore", refs.Root));
        BuildScreenElements(refs);

        refs.Canvas = SceneKit.Node("Canvas", refs.Root);
        SceneKit.Add<Canvas>(refs.Canvas);
        SceneKit.Add<CanvasScaler>(refs.Canvas);
        // Back on the main screen exits the game (action 1, ExitGame); enabled first, so an open
        // popup or screen still takes the press.
        SceneKit.Add<BackButtonSupport>(refs.Canvas, "action", 1);

        BookmarksPanel bookmarksPanel = BuildBookmarksPanel(refs);
        refs.TutorialController = BuildTutorialController(refs);

        GameSceneScreens.Build(refs);
        GameScenePopups.Build(refs);

        UISpeedUpManager speedUpManager = BuildSpeedUp(refs);
        BuildTutorialOverlay(refs);
        BuildDebugConsole(refs);
        BuildScreenFader(refs);

        SceneKit.Add<UIManager>(SceneKit.Node("UIManager", refs.Root),
            "popupManager", refs.PopupManager,
            "screensManager", refs.ScreensManager,
            "bookmarksPanel", bookmarksPanel,
            "speedUpManager", speedUpManager,
            "resetOfferPopupManager", refs.ResetOfferPopupManager,
            "withdrawConsentPopupManager", refs.WithdrawConsentPopupManager,
            "tutorialController", refs.TutorialController,
            "welcomePopup", refs.WelcomePopup);

        refs.Root.SetActive(true);
    }

    /// <summary>
    /// One backdrop prefab a world, cloned into the world holder by WorldVisualManager.
    /// </summary>
    private static void BuildWorlds(GameSceneRefs refs)
    {
        List<GameObject> worlds = new List<GameObject>();
        for (int i = 0; i < WORLDS_COUNT; i++)
        {
            GameObject world = Object3D("World" + i, refs.Templates);
            SceneKit.Add<WorldVisualItem>(world);
            worlds.Add(world);
        }

        SceneKit.Add<WorldVisualManager>(Object3D("World", refs.Root), "worlds", worlds);
    }

    /// <summary>
    /// The models of the building cards (one a building of a world, with its animator) and of the
    /// research cards (five building slots and the all-vehicles one), each with its camera.
    /// </summary>
    private static void BuildScreenElements(GameSceneRefs refs)
    {
        GameObject holder = Object3D("ScreenElements", refs.Root);

        List<ScreenPlane> planes = new List<ScreenPlane>();
        for (int i = 0; i < PLANES_COUNT; i++)
        {
            GameObject plane = Object3D("Plane" + i, holder);
            SceneKit.Add<Animator>(Object3D("Model", plane));
            planes.Add(SceneKit.Add<ScreenPlane>(plane, "planeCamera", SceneKit.Add<Camera>(plane)));
        }

        List<ScreenUpgrade> upgrades = new List<ScreenUpgrade>();
        for (int i = 0; i < UPGRADE_PREVIEWS_COUNT; i++)
        {
            GameObject upgrade = Object3D("UpgradePreview" + i, holder);
            upgrades.Add(SceneKit.Add<ScreenUpgrade>(upgrade, "upgradeCamera", SceneKit.Add<Camera>(upgrade)));
        }

        SceneKit.Add<ScreenElementsController>(holder, "planes", planes, "upgrades", upgrades);
    }

    /// <summary>
    /// The tabs: the screens holder with the five screen objects, and the bottom panel that holds
    /// the fortune wheel timer and the five tab buttons.
    /// </summary>
    private static BookmarksPanel BuildBookmarksPanel(GameSceneRefs refs)
    {
        GameObject panel = SceneKit.Node("BookmarksPanel", refs.Canvas);

        GameObject screens = SceneKit.Node("Screens", panel);
        refs.BuildingsScreen = Screen("BuildingsScreen", screens, BookmarkType.Buildings);
        refs.UpgradesScreen = Screen("UpgradesScreen", screens, BookmarkType.Upgrades);
        refs.FortuneWheelScreen = Screen("FortuneWheelScreen", screens, BookmarkType.FortuneWheel);
        refs.EngineersScreen = Screen("EngineersScreen", screens, BookmarkType.Engineers);
        refs.ShopScreen = Screen("ShopScreen", screens, BookmarkType.Shop);

        GameObject bottomPanel = SceneKit.Node("BottomPanel", panel);
        Image topBarBg = SceneKit.Image("TopBarBg", bottomPanel);
        Image topBarBgPattern = SceneKit.Image("TopBarBgPattern", bottomPanel);
        Image buttonsBg = SceneKit.Image("ButtonsBg", bottomPanel);

        GameObject timer = SceneKit.Node("FortuneWheelTimer", bottomPanel);
        Image timerBg = SceneKit.Add<Image>(timer);
        TextMeshProUGUI timerText = SceneKit.Text("FortuneWheelTimerText", timer);
        SceneKit.Add<Localize>(timerText.gameObject, "term", "Fortune_Wheel/time_hm");
        LocalizationParamsManager timerParams = SceneKit.Add<LocalizationParamsManager>(timerText.gameObject);
        UIFortuneWheelTimerVisualController timerController = SceneKit.Add<UIFortuneWheelTimerVisualController>(timer,
            "timerBG", timerBg,
            "timerText", timerText,
            "timerTextParams", timerParams);

        GameObject buttons = SceneKit.Node("Buttons", bottomPanel);
        List<UIMenuButtonVisualItem> menuButtons = new List<UIMenuButtonVisualItem>
        {
            Tab("BuildingsTab", buttons, BookmarkType.Buildings),
            Tab("ResearchTab", buttons, BookmarkType.Upgrades),
            Tab("WheelTab", buttons, BookmarkType.FortuneWheel),
            Tab("EngineersTab", buttons, BookmarkType.Engineers),
            Tab("ShopTab", buttons, BookmarkType.Shop)
        };

        SceneKit.Add<UIBottomPanelVisualManager>(bottomPanel,
            "timerController", timerController,
            "topBarBg", topBarBg,
            "topBarBgPattern", topBarBgPattern,
            "buttonsBg", buttonsBg,
            "menuButtons", menuButtons);

        return SceneKit.Add<BookmarksPanel>(panel, "buttonsHolder", buttons, "screensHolder", screens);
    }

    private static GameObject Screen(string name, GameObject parent, BookmarkType type)
    {
        GameObject screen = SceneKit.Node(name, parent);
        SceneKit.Add<BookmarkScreen>(screen, "bookmarkType", type);
        return screen;
    }

    /// <summary>
    /// A tab button: its normal and pressed backgrounds and the icon that drops while pressed.
    /// </summary>
    private static UIMenuButtonVisualItem Tab(string name, GameObject parent, BookmarkType type)
    {
        GameObject tab = SceneKit.Node(name, parent);
        SceneKit.Add<Image>(tab);
        ButtonWithPressedState button = SceneKit.Add<ButtonWithPressedState>(tab);
        Image normalBg = SceneKit.Image("NormalBg", tab);
        GameObject pressedBg = SceneKit.Image("PressedBg", tab).gameObject;
        Image icon = SceneKit.Image("Icon", tab);
        UIMenuButtonVisualItem visualItem = SceneKit.Add<UIMenuButtonVisualItem>(tab, "iconBg", icon);
        BookmarkButton bookmarkButton = SceneKit.Add<BookmarkButton>(tab,
            "bookmarkType", type,
            "normalBG", normalBg,
            "pressedBG", pressedBg,
            "onButtonObject", icon.gameObject,
            "button", button,
            "visualItem", visualItem);
        button.onClick.AddPersistentListener(bookmarkButton.OnButtonClicked);
        return visualItem;
    }

    /// <summary>
    /// The nine parts in play order: each part's wait can be met once the parts before it are
    /// done (the first locks the other tabs, the later ones unlock theirs as they show them). The
    /// free jump waits for the first world's reduced cost, so it comes before the reset, whose
    /// engineers need far more income.
    /// </summary>
    private static TutorialController BuildTutorialController(GameSceneRefs refs)
    {
        GameObject holder = SceneKit.Node("Tutorial", refs.Root);
        List<TutorialPart> parts = new List<TutorialPart>
        {
            Part<BuyBuilding>(holder),
            Part<BuyBuildingUpgrade>(holder),
            Part<BuyReseach>(holder),
            Part<DailyGift>(holder),
            Part<FortuneWheelSpin>(holder),
            Part<SpeedUp>(holder),
            Part<AdvanceToNextEra>(holder),
            Part<ResetAndEarnEngineers>(holder),
            Part<Ending>(holder)
        };
        return SceneKit.Add<TutorialController>(holder, "parts", parts);
    }

    private static TutorialPart Part<T>(GameObject parent) where T : TutorialPart
    {
        return SceneKit.Add<T>(SceneKit.Node(typeof(T).Name, parent));
    }

    /// <summary>
    /// The speed-up button, shown on the buildings screen, with its progress bar and shine.
    /// </summary>
    private static UISpeedUpManager BuildSpeedUp(GameSceneRefs refs)
    {
        GameObject speedUp = SceneKit.Node("SpeedUp", refs.Canvas);
        UISpeedUpManager manager = SceneKit.Add<UISpeedUpManager>(speedUp,
            "speedUpPopupManager", refs.SpeedUpPopupManager);

        Button button = SceneKit.Button("SpeedUpButton", speedUp, manager.OnSpeedUpButton);
        GameObject holder = button.gameObject;
        Image buttonOutline = SceneKit.Image("ButtonOutline", holder);

        GameObject progressBar = SceneKit.Node("ProgressBar", holder);
        Image progressBarBg = SceneKit.Image("ProgressBarBg", progressBar);
        Image progressBarFill = SceneKit.Image("ProgressBarFill", progressBar);
        Image progressBarFillAnimation = SceneKit.Image("ProgressBarFillAnimation", progressBar);
        Image progressBarOutline = SceneKit.Image("ProgressBarOutline", progressBar);

        Image shine = SceneKit.Image("Shine", holder);
        UIShiningEffect shiningEffect = SceneKit.Add<UIShiningEffect>(shine.gameObject,
            "image", shine,
            "movingFlashCurve", AnimationCurve.Linear(0f, 0f, 1f, 1f),
            "staticFlashCurve", AnimationCurve.Linear(0f, 0f, 1f, 1f),
            "movingFlashDuration", 0.6f,
            "staticFlashDuration", 0.4f,
            "delayBetweenStaticToMoving", 2f,
            "delayBetweenMovingToStatic", 1f);

        UISpeedUpVisualManager visualManager = SceneKit.Add<UISpeedUpVisualManager>(speedUp,
            "holder", holder,
            "bgImage", holder.GetComponent<Image>(),
            "buttonOutline", buttonOutline,
            "progressBarHolder", progressBar,
            "progressBarBg", progressBarBg,
            "progressBarFill", progressBarFill,
            "progressBarFillAnimation", progressBarFillAnimation,
            "progressBarOutline", progressBarOutline,
            "shiningEffect", shiningEffect,
            "requiredObjectsToBeVisible", new List<GameObject> { refs.BuildingsScreen });
        SceneKit.Set(manager, "visualManager", visualManager);
        return manager;
    }

    /// <summary>
    /// Over everything else: the indicator to tap, and the highlight with the story and its OK
    /// button.
    /// </summary>
    private static void BuildTutorialOverlay(GameSceneRefs refs)
    {
        GameObject overlay = SceneKit.Node("TutorialOverlay", refs.Canvas);
        Button indicator = SceneKit.Button("TutorialIndicator", overlay);
        GameObject highlight = SceneKit.Node("TutorialHighlight", overlay);
        TextMeshProUGUI story = SceneKit.Text("TutorialStory", highlight);
        Localize storyText = SceneKit.Add<Localize>(story.gameObject);
        Button okButton = SceneKit.Button("TutorialOK", highlight);

        SceneKit.Add<TutorialOverlay>(overlay,
            "indicator", indicator.gameObject,
            "indicatorButton", indicator,
            "highlight", highlight,
            "storyText", storyText,
            "okButton", okButton);
    }

    /// <summary>
    /// The debug panel, opened from the settings' hidden button when remote values allow it.
    /// </summary>
    private static void BuildDebugConsole(GameSceneRefs refs)
    {
        GameObject panel = SceneKit.Node("DebugPanel", refs.Canvas, false);
        DebugConsoleManager manager = SceneKit.Add<DebugConsoleManager>(SceneKit.Node("DebugConsole", refs.Root),
            "debugPanel", panel);

        SkipTimeButtonsController skipTime = SceneKit.Add<SkipTimeButtonsController>(panel);
        SceneKit.Button("Skip1h", panel, skipTime.OnClick1);
        SceneKit.Button("Skip6h", panel, skipTime.OnClick6);
        SceneKit.Button("Skip24h", panel, skipTime.OnClick24);
        SceneKit.Button("Skip7d", panel, skipTime.OnClick7d);

        PrefsResetButtonController prefsReset = SceneKit.Add<PrefsResetButtonController>(panel);
        SceneKit.Button("ResetPrefs", panel, prefsReset.OnClick);
        SceneKit.Button("CloseDebugPanel", panel, manager.HideConsolePanel);
    }

    private static void BuildScreenFader(GameSceneRefs refs)
    {
        GameObject fader = SceneKit.Node("ScreenFader", refs.Canvas);
        SceneKit.Add<ScreenFader>(fader, "image", SceneKit.Add<Image>(fader));
    }

    /// <summary>
    /// A scene object without a RectTransform, for the 3D parts.
    /// </summary>
    private static GameObject Object3D(string name, GameObject parent)
    {
        GameObject node = new GameObject(name);
        node.transform.SetParent(parent.transform, false);
        return node;
    }
}
