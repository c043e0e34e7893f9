/*
 * Builds the buildings screen inside the holder that GameScene made for it, together with two card
 * templates under the inactive Templates node. It returns the screen's visual manager with the
 * header, scroll parts, templates and backgrounds wired into it. Each card follows the same order:
 * the component that owns the click handlers is added first so its buttons can call it, then the
 * buttons and texts are built, and its fields are set last with SceneKit.SetFields. Child order
 * matters, because UI draws later siblings on top. The settings button is the one part that
 * reaches the popups, going through refs when it is tapped.
 */
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The buildings screen, its header and its two card templates: the building card and the
/// next-era card.
/// </summary>
public static partial class GameSceneScreens
{
    private static UIBuildingsScreenVisualManager BuildBuildingsScreen(GameSceneRefs refs)
    {
        // Made by GameScene.BuildBookmarksPanel, which runs before GameSceneScreens.Build.
        GameObject screen = refs.BuildingsScreen;
        Image bg = SceneKit.Image("Bg", screen);
        Image bgPattern = SceneKit.Image("BgPattern", screen);
        UIBuildingsScreenHeaderVisualManager header = BuildBuildingsHeader(refs, screen);
        RotationAnimation actionAnimation = ActionIcon("BuildingsActionIcon", screen);

        UIScrollRectDisabledUnityInput scrollRect;
        GameObject waterfall;
        // One call builds the scroll pieces; the visual manager gets the waterfall only as its
        // Transform.
        UIScrollRectInput scrollRectInput = Scroll("BuildingsScroll", screen, out scrollRect, out waterfall);

        // Both cards are built under Templates, which is inactive, so they stay as templates and
        // never show as they are.
        return SceneKit.Add<UIBuildingsScreenVisualManager>(screen,
            "waterfall", waterfall.transform,
            "buildingPrefab", BuildBuildingCard(refs.Templates),
            "scrollRect", scrollRect,
            "scrollRectInput", scrollRectInput,
            "nextWorldButtonPrefab", BuildNextEraCard(refs.Templates),
            "headerVisualManager", header,
            "actionAnimation", actionAnimation,
            "bg", bg,
            "bgPattern", bgPattern,
            "canvasScaler", SceneKit.Add<CanvasScaler>(refs.Canvas));
    }

    /// <summary>
    /// The world's title, the multi-buy button and the settings button, which opens the settings
    /// through the popup manager (made after the screens, so it is looked up at the tap).
    /// </summary>
    private static UIBuildingsScreenHeaderVisualManager BuildBuildingsHeader(GameSceneRefs refs, GameObject screen)
    {
        GameObject header = SceneKit.Node("BuildingsHeader", screen);
        Image bg = SceneKit.Image("Bg", header);
        Image titleBg = SceneKit.Image("TitleBg", header);
        // Both title texts start with no term; the visual manager gets each Localize and its
        // TextMeshProUGUI separately.
        Localize title = SceneKit.LocalizedText("Title", header, null);
        Localize titleShadow = SceneKit.LocalizedText("TitleShadow", header, null);

        Button multiBuyButton = SceneKit.Button("MultiBuyButton", header);
        // The multi-buy controller sits on the button's own object and handles its click.
        UIMultiBuyButtonController multiBuy = SceneKit.Add<UIMultiBuyButtonController>(multiBuyButton.gameObject,
            "multiplierText", SceneKit.Text("Multiplier", multiBuyButton.gameObject));
        Wire(multiBuy, multiBuy.OnMultiBuyButton);

        // The lambda captures refs, not the PopupManager itself, which is still null at this
        // point.
        SceneKit.Button("SettingsButton", header, () => refs.PopupManager.TryDisplaySettingsPopUp());

        return SceneKit.Add<UIBuildingsScreenHeaderVisualManager>(header,
            "bg", bg,
            "titleBg", titleBg,
            "title", title.GetComponent<TextMeshProUGUI>(),
            "titleShadow", titleShadow.GetComponent<TextMeshProUGUI>(),
            "multiBuyButtonController", multiBuy,
            "localizeTitle", title,
            "localizeTitleShadow", titleShadow);
    }

    /// <summary>
    /// The card's root keeps its size while its content (child 0) is hidden out of view.
    /// </summary>
    private static GameObject BuildBuildingCard(GameObject templates)
    {
        GameObject card = SceneKit.Node("BuildingCard", templates);
        // The ratio sits on the root, not on Content, so the card keeps its shape while its
        // content is hidden.
        SceneKit.Add<RatioRectSize>(card, "heightToWidthRatio", 0.3f);
        GameObject content = SceneKit.Node("Content", card);
        // BuildingVisualItem is added before its parts so the buy button can call OnUpgradeButton;
        // its fields are filled at the end.
        BuildingVisualItem item = SceneKit.Add<BuildingVisualItem>(content);

        // Backgrounds come first, since later siblings draw on top; this keeps them behind the
        // model and the texts.
        Image bg = SceneKit.Image("Bg", content);
        Image unlockedBg = SceneKit.Image("UnlockedBg", content);
        Image iconBg = SceneKit.Image("IconBg", content);
        RawImage model = RawImage("Model", content);
        // Null term: the card item gets this Localize as localizeName, together with its text as
        // nameText.
        Localize name = SceneKit.LocalizedText("Name", content, null);
        TextMeshProUGUI income = SceneKit.Text("Income", content);

        GameObject sideBars = SceneKit.Node("SideBars", content);
        BuildingVisualItemSideBarsController sideBarsController = SceneKit.Add<BuildingVisualItemSideBarsController>(sideBars,
            "nextLevelBarImageBG", SceneKit.Image("NextLevelBarBg", sideBars),
            "nextLevelBarImageFill", SceneKit.Image("NextLevelBarFill", sideBars),
            "levelsBarImageBG", SceneKit.Image("LevelsBarBg", sideBars),
            "levelsBarImageFill", SceneKit.Image("LevelsBarFill", sideBars),
            "levelText", SceneKit.Text("Level", sideBars));

        GameObject incomeBar = SceneKit.Node("IncomeBar", content);
        // The fill animation image starts on an inactive node, so it is hidden until something
        // turns that node on.
        IncomeBarController incomeBarController = SceneKit.Add<IncomeBarController>(incomeBar,
            "incomeBarImageBG", SceneKit.Image("IncomeBarBg", incomeBar),
            "incomeBarImageFill", SceneKit.Image("IncomeBarFill", incomeBar),
            "incomeBarImageFillAnimation", SceneKit.Add<Image>(SceneKit.Node("IncomeBarFillAnimation", incomeBar, false)));

        GameObject storyNote = SceneKit.Node("StoryNote", content);
        StoryNoteController storyNoteController = SceneKit.Add<StoryNoteController>(storyNote);
        // The button's listener needs the controller and the controller needs the button, so the
        // controller's fields are set only after the button exists.
        Button storyNoteButton = SceneKit.Button("StoryNoteButton", storyNote, storyNoteController.OnStoryNoteButton);
        // The normal background starts active, while the pressed background starts inactive.
        SceneKit.SetFields(storyNoteController,
            "storyNoteButton", storyNoteButton.gameObject,
            "button", storyNoteButton,
            "storyNoteButtonNormalStateBG", SceneKit.Image("NormalBg", storyNoteButton.gameObject),
            "storyNoteButtonPressedStateBG", SceneKit.Add<Image>(SceneKit.Node("PressedBg", storyNoteButton.gameObject, false)),
            "storyNoteInfoText", SceneKit.Text("StoryNoteText", storyNoteButton.gameObject, "STORY"),
            "storyNoteInfoTextShadow", SceneKit.Text("StoryNoteTextShadow", storyNoteButton.gameObject, "STORY"));

        GameObject speedUp = SceneKit.Node("SpeedUp", content);
        TextMeshProUGUI speedUpText = SceneKit.Text("SpeedUpText", speedUp, "SPEED UP");
        // The text starts hidden; its controller gets the text's GameObject, while the card item
        // gets the whole SpeedUp node.
        speedUpText.gameObject.SetActive(false);
        SceneKit.Add<BuildingVisualItemSpeedUpTextController>(speedUp, "speedUpText", speedUpText.gameObject);

        // The buy button uses the CoinActive material type; its cost and label are children of the
        // 3D button object.
        UIOrange3DButtonVisuals buyButton = SceneKit.Button3D<UIOrange3DButtonVisuals>("BuyButton", content, GlobalMaterialType.CoinActive);
        TextMeshProUGUI cost = SceneKit.Text("Cost", buyButton.gameObject);
        Localize buyLabel = SceneKit.LocalizedText("Label", buyButton.gameObject, null);
        Shadow(buyButton, cost, buyLabel.GetComponent<TextMeshProUGUI>());
        BuildingUpgradeButtonController upgradeButtonController = SceneKit.Add<BuildingUpgradeButtonController>(buyButton.gameObject,
            "upgradeCostText", cost,
            "uI3DButtonVisuals", buyButton,
            "localizeButtonText", buyLabel);
        // A buy tap goes to the card item, not to the upgrade button controller on the same
        // object.
        Wire(buyButton, item.OnUpgradeButton);

        // Last, so the closed garage covers the card until the building is bought.
        GameObject lockedBg = SceneKit.Node("LockedBg", content);
        UILockedPlaneBG lockedPlaneBg = SceneKit.Add<UILockedPlaneBG>(lockedBg, "bg", SceneKit.Add<Image>(lockedBg));
        Image lockedGarageBg = SceneKit.Image("LockedGarageBg", lockedBg);
        Image lockInGarage = SceneKit.Image("Lock", lockedBg);

        // The card's parts are handed to the item in one call, once every part exists.
        SceneKit.SetFields(item,
            "speedUpTextObject", speedUp,
            "modelTexture", model,
            "modelTextureRect", model.GetComponent<RectTransform>(),
            "bg", bg,
            "unlockedBg", unlockedBg,
            "lockedBg", lockedPlaneBg,
            "iconBg", iconBg,
            "nameText", name.GetComponent<TextMeshProUGUI>(),
            "incomeText", income,
            "upgradeButtonController", upgradeButtonController,
            "sideBarsController", sideBarsController,
            "incomeBarController", incomeBarController,
            "storyNoteController", storyNoteController,
            "lockedGarageBgImage", lockedGarageBg,
            "lockInGarageImage", lockInGarage,
            "localizeName", name);
        return card;
    }

    /// <summary>
    /// The card at the end of the buildings list: advance to the next era for its price, or jump
    /// now for the lower price after a video.
    /// </summary>
    private static GameObject BuildNextEraCard(GameObject templates)
    {
        // No RatioRectSize here, unlike the building card.
        GameObject card = SceneKit.Node("NextEraCard", templates);
        GameObject content = SceneKit.Node("Content", card);
        UINextEraVisualItem item = SceneKit.Add<UINextEraVisualItem>(content);

        Image titleBg = SceneKit.Image("TitleBg", content);
        Localize title = SceneKit.LocalizedText("Title", content, null);
        Image advanceTextBg = SceneKit.Image("AdvanceTextBg", content);
        // Only the advance text is a fixed string; the title starts with no term.
        TextMeshProUGUI advanceText = SceneKit.Text("AdvanceText", content, "ADVANCE TO THE NEXT ERA");

        UIOrange3DButtonVisuals nextEraButton = SceneKit.Button3D<UIOrange3DButtonVisuals>("NextEraButton", content, GlobalMaterialType.CoinActive);
        TextMeshProUGUI nextEraPrice = SceneKit.Text("Price", nextEraButton.gameObject);
        Shadow(nextEraButton, nextEraPrice);
        NextEraButtonController nextEraController = SceneKit.Add<NextEraButtonController>(nextEraButton.gameObject,
            "uI3DButtonVisuals", nextEraButton,
            "priceText", nextEraPrice);
        // Each price button calls its own handler on the card item; the two controllers get only
        // the visuals and the texts.
        Wire(nextEraButton, item.OnAdvanceToNextEraButton);

        Image orBg = SceneKit.Image("OrBg", content);
        TextMeshProUGUI orText = SceneKit.Text("OrText", content, "OR");

        UIOrange3DButtonVisuals jumpNowButton = SceneKit.Button3D<UIOrange3DButtonVisuals>("JumpNowButton", content, GlobalMaterialType.CoinActive);
        TextMeshProUGUI jumpNowPrice = SceneKit.Text("Price", jumpNowButton.gameObject);
        // A TextMesh Pro sprite tag, which draws sprite 0 of the text's sprite asset.
        TextMeshProUGUI jumpNowIcon = SceneKit.Text("Icon", jumpNowButton.gameObject, "<sprite index=0>");
        Shadow(jumpNowButton, jumpNowPrice);
        JumpNowButtonController jumpNowController = SceneKit.Add<JumpNowButtonController>(jumpNowButton.gameObject,
            "uI3DButtonVisuals", jumpNowButton,
            "priceText", jumpNowPrice,
            "icon", jumpNowIcon);
        Wire(jumpNowButton, item.OnJumpNowToNextEraButton);

        // As with the building card, the item's fields are set last, after both buttons have been
        // wired to its handlers.
        SceneKit.SetFields(item,
            "nextEraButtonController", nextEraController,
            "jumpNowButtonController", jumpNowController,
            "titleBg", titleBg,
            "title", title.GetComponent<TextMeshProUGUI>(),
            "advanceTextBg", advanceTextBg,
            "advanceText", advanceText,
            "orBg", orBg,
            "orText", orText,
            "localizeTitle", title);
        return card;
    }
}
