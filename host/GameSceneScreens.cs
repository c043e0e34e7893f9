using System.Collections.Generic;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The screens of the game scene: the five tab screens (built on the screen objects of the
/// bookmarks panel), the settings screen and the UIScreensManager that starts them.
/// </summary>
public static partial class GameSceneScreens
{
    public static void Build(GameSceneRefs refs)
    {
        UIBuildingsScreenVisualManager buildings = BuildBuildingsScreen(refs);
        UIUpgradesScreenVisualManager upgrades = BuildUpgradesScreen(refs);
        UIEngineersScreenManager engineers = BuildEngineersScreen(refs);
        UIFortuneWheelScreenManager fortuneWheel = BuildFortuneWheelScreen(refs);
        UIShopScreenVisualManager shop = BuildShopScreen(refs);
        refs.SettingsScreenManager = BuildSettingsScreen(refs);

        refs.ScreensManager = SceneKit.Add<UIScreensManager>(SceneKit.Node("ScreensManager", refs.Canvas),
            "buildingsScreenVisualManager", buildings,
            "upgradesScreenVisualManager", upgrades,
            "engineersScreenManager", engineers,
            "shopScreenVisualManager", shop,
            "fortuneWheelScreenManager", fortuneWheel,
            "settingsScreenManager", refs.SettingsScreenManager);
    }

    /// <summary>
    /// A localized text whose parameters the code sets.
    /// </summary>
    private static LocalizationParamsManager ParamsText(string name, GameObject parent, string term)
    {
        Localize localize = SceneKit.LocalizedText(name, parent, term);
        return SceneKit.Add<LocalizationParamsManager>(localize.gameObject);
    }

    private static RawImage RawImage(string name, GameObject parent)
    {
        return SceneKit.Add<RawImage>(SceneKit.Node(name, parent));
    }

    /// <summary>
    /// The texts of a 3D button, coloured by its state.
    /// </summary>
    private static void Shadow(UI3DButtonVisuals button, params TextMeshProUGUI[] texts)
    {
        UITextWithShadow shadow = SceneKit.Add<UITextWithShadow>(button.gameObject,
            "texts", new List<TextMeshProUGUI>(texts));
        SceneKit.Set(button, "textsWithShadow", new List<UITextWithShadow> { shadow });
    }

    private static void Wire(Component button, UnityEngine.Events.UnityAction onClick)
    {
        button.GetComponent<Button>().onClick.AddPersistentListener(onClick);
    }

    /// <summary>
    /// A scroll list (the scroll rect and the player's input to it on one object) and the content
    /// that the cards are put in.
    /// </summary>
    private static UIScrollRectInput Scroll(string name, GameObject parent,
        out UIScrollRectDisabledUnityInput scrollRect, out GameObject content)
    {
        GameObject node = SceneKit.Node(name, parent);
        scrollRect = SceneKit.Add<UIScrollRectDisabledUnityInput>(node);
        content = SceneKit.Node("Content", node);
        return SceneKit.Add<UIScrollRectInput>(node, "scrollRect", scrollRect);
    }

    /// <summary>
    /// The icon that turns to remind the player of an affordable action.
    /// </summary>
    private static RotationAnimation ActionIcon(string name, GameObject parent)
    {
        return SceneKit.Add<RotationAnimation>(SceneKit.Image(name, parent).gameObject);
    }
}
