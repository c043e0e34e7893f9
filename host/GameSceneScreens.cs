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
    /// Sets inspector values on a component made earlier: pairs of field name and value.
    /// </summary>
    private static void SetFields(Component target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            SceneKit.Set(target, (string)fields[i], fields[i + 1]);
        }
    }

    /// <summary>
    /// A text with its Localize; a null term leaves the text to the code.
    /// </summary>
    private static Localize LocalizedText(string name, GameObject parent, string term)
    {
        TextMeshProUGUI label = SceneKit.Text(name, parent);
        return SceneKit.Add<Localize>(label.gameObject, "term", term);
    }

    /// <summary>
    /// A localized text whose parameters the code sets.
    /// </summary>
    private static LocalizationParamsManager ParamsText(string name, GameObject parent, string term)
    {
        Localize localize = LocalizedText(name, parent, term);
        return SceneKit.Add<LocalizationParamsManager>(localize.gameObject);
    }

    private static RawImage RawImage(string name, GameObject parent)
    {
        return SceneKit.Add<RawImage>(SceneKit.Node(name, parent));
    }

    /// <summary>
    /// A 3D button: Button, click animation and visuals on one object, with its normal and pressed
    /// images and, if asked, a coin of the given materials. Its texts come with Shadow.
    /// </summary>
    private static T Button3D<T>(string name, GameObject parent, GlobalMaterialType? coinActive = null,
        GlobalMaterialType coinInactive = GlobalMaterialType.CoinInactive) where T : UI3DButtonVisuals
    {
        GameObject node = SceneKit.Button(name, parent).gameObject;
        Button3DClickAnimationController animationController = SceneKit.Add<Button3DClickAnimationController>(node);
        Image normal = SceneKit.Image("Normal", node);
        Image pressed = SceneKit.Image("Pressed", node);

        List<UICoinRefreshableItem> coins = new List<UICoinRefreshableItem>();
        if (coinActive.HasValue)
        {
            Image coin = SceneKit.Image("Coin", node);
            coins.Add(SceneKit.Add<UICoinRefreshableItem>(coin.gameObject,
                "image", coin,
                "coloredMaterial", coinActive.Value,
                "notColoredMaterial", coinInactive));
        }

        return SceneKit.Add<T>(node,
            "normalImage", normal,
            "pressedImage", pressed,
            "coinItems", coins,
            "buttonAnimationController", animationController,
            "textsWithShadow", new List<UITextWithShadow>());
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
