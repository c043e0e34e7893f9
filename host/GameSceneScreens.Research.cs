/*
 * Builds the research tab. It creates two background layers, a header whose title and title shadow
 * show the same localized term, a rotating action icon, and a scroll list whose content node
 * receives the upgrade cards. The card template is built once under the scene's templates object
 * and handed to the visual manager as its prefab, along with the scroll parts and the header
 * manager. The template's buy button sends its clicks to its own UIUpgradeButtonController.
 */
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The upgrades (research) screen and its upgrade card template.
/// </summary>
public static partial class GameSceneScreens
{
    private static UIUpgradesScreenVisualManager BuildUpgradesScreen(GameSceneRefs refs)
    {
        GameObject screen = refs.UpgradesScreen;
        Image bg = SceneKit.Image("Bg", screen);
        Image bgPattern = SceneKit.Image("BgPattern", screen);

        GameObject header = SceneKit.Node("ResearchHeader", screen);
        // Both header texts use the research title term. The header manager receives their
        // TextMeshProUGUI components, not the Localize components.
        UIUpgradesScreenHeaderVisualManager headerVisualManager = SceneKit.Add<UIUpgradesScreenHeaderVisualManager>(header,
            "bg", SceneKit.Image("Bg", header),
            "titleBg", SceneKit.Image("TitleBg", header),
            "title", SceneKit.LocalizedText("Title", header, TermManager.GetScreenTitleTerm("research")).GetComponent<TextMeshProUGUI>(),
            "titleShadow", SceneKit.LocalizedText("TitleShadow", header, TermManager.GetScreenTitleTerm("research")).GetComponent<TextMeshProUGUI>());
        RotationAnimation actionAnimation = ActionIcon("ResearchActionIcon", screen);

        UIScrollRectDisabledUnityInput scrollRect;
        GameObject waterfall;
        // Scroll returns the input component and hands back the scroll rect and the content node
        // through out parameters. That content node becomes the waterfall transform the cards go
        // into.
        UIScrollRectInput scrollRectInput = Scroll("ResearchScroll", screen, out scrollRect, out waterfall);

        return SceneKit.Add<UIUpgradesScreenVisualManager>(screen,
            "waterfall", waterfall.transform,
            "upgradePrefab", BuildUpgradeCard(refs.Templates),
            "scrollRect", scrollRect,
            "scrollRectInput", scrollRectInput,
            "actionAnimation", actionAnimation,
            "bg", bg,
            "bgPattern", bgPattern,
            "headerVisualManager", headerVisualManager);
    }

    /// <summary>
    /// The card component sits on the template's direct child: removing a card destroys its parent.
    /// </summary>
    private static GameObject BuildUpgradeCard(GameObject templates)
    {
        GameObject card = SceneKit.Node("UpgradeCard", templates);
        SceneKit.Add<RatioRectSize>(card, "heightToWidthRatio", 0.3f);
        GameObject content = SceneKit.Node("Content", card);
        // The item sits on Content, not on the card root, so the root carries only the ratio
        // sizing and the Content child.
        UpgradeVisualItem item = SceneKit.Add<UpgradeVisualItem>(content);

        Image bg = SceneKit.Image("Bg", content);
        Image iconBg = SceneKit.Image("IconBg", content);
        RawImage model = RawImage("Model", content);
        // Name and target get no term here (null). The item keeps their Localize components as
        // localizeName and localizeTarget, next to their text components.
        Localize name = SceneKit.LocalizedText("Name", content, null);
        Localize target = SceneKit.LocalizedText("Target", content, null);
        TextMeshProUGUI bonus = SceneKit.Text("Bonus", content);

        // The buy button uses the CoinActive material, and its cost text is shadowed before the
        // controller that shows the cost is added.
        UIOrange3DButtonVisuals buyButton = SceneKit.Button3D<UIOrange3DButtonVisuals>("BuyResearchButton", content, GlobalMaterialType.CoinActive);
        TextMeshProUGUI cost = SceneKit.Text("Cost", buyButton.gameObject);
        Shadow(buyButton, cost);
        UIUpgradeButtonController buttonController = SceneKit.Add<UIUpgradeButtonController>(buyButton.gameObject,
            "upgradeCostText", cost,
            "uI3DButtonVisuals", buyButton);
        // The click goes to the controller on the same button object, not to the card item.
        Wire(buyButton, buttonController.OnBuyButton);

        // The item's fields are set last, once every part, including the button controller,
        // exists.
        SceneKit.SetFields(item,
            "nameText", name.GetComponent<TextMeshProUGUI>(),
            "bonusText", bonus,
            "targetNameText", target.GetComponent<TextMeshProUGUI>(),
            "bg", bg,
            "iconBG", iconBg,
            "modelTexture", model,
            "modelTextureRect", model.GetComponent<RectTransform>(),
            "upgradeButtonController", buttonController,
            "localizeName", name,
            "localizeTarget", target);
        return card;
    }
}
