/*
 * Builds the shop tab. It creates background layers, a title, a ShopWorldElements node that holds
 * one model camera per item, and a scroll list into which nine items are added in display order.
 * Items come in three kinds, special, premium and in-app, built by helpers that share
 * ShopItemParts for the common visuals and then add a buy button with its own controller. The
 * visual manager receives all nine as UIRefreshableItem, plus the daily gift's button object and
 * the target-text parameters of the gems stack, clock accelerator and time skipper.
 */
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop screen: the daily gift and the gems stack, the premium products (paid with gems, the
/// clock accelerator with a video) and the in-app packs. Each item's model camera sits in the
/// shop's world elements.
/// </summary>
public static partial class GameSceneScreens
{
    private static UIShopScreenVisualManager BuildShopScreen(GameSceneRefs refs)
    {
        GameObject screen = refs.ShopScreen;
        Image bg = SceneKit.Image("Bg", screen);
        Image bgPattern = SceneKit.Image("BgPattern", screen);
        SceneKit.LocalizedText("Title", screen, TermManager.GetScreenTitleTerm("shop"));
        // Each item's render camera is created under this node and named after the item plus
        // Camera, for example DailyGiftCamera. So the cameras are siblings here rather than parts
        // of the cards.
        GameObject worldElements = SceneKit.Node("ShopWorldElements", screen);

        UIScrollRectDisabledUnityInput scrollRect;
        GameObject list;
        UIScrollRectInput scrollRectInput = Scroll("ShopScroll", screen, out scrollRect, out list);

        // The daily gift takes its target term from TermManager.DailyGiftNope, while the gems
        // stack uses a literal term key.
        SpecialShopElementVisualItemNew dailyGift = SpecialItem("DailyGift", list, worldElements, ShopItemType.DailyGift,
            TermManager.SpecialDailyGift, TermManager.DailyGiftNope);
        SpecialShopElementVisualItemNew gemsStack = SpecialItem("GemsStack", list, worldElements, ShopItemType.GemsStack,
            TermManager.SpecialGemsStack, "Shop/gems_stack_desc");
        ShopPremiumVisualItemNew clockAccelerator = PremiumItem("ClockAccelerator", list, worldElements, ShopItemType.ClockAccelerator,
            TermManager.PremiumClockAccelerator, "Shop/clock_accelerator_desc");
        ShopPremiumVisualItemNew pocketBooster = PremiumItem("PocketBooster", list, worldElements, ShopItemType.PocketBooster,
            TermManager.PremiumPocketBooster, "Shop/pocket_booster_desc");
        ShopPremiumVisualItemNew extraEngineers = PremiumItem("ExtraEngineers", list, worldElements, ShopItemType.ExtraEnginners,
            TermManager.PremiumExtraEngineers, "Shop/extra_engineers_desc");
        ShopPremiumVisualItemNew timeSkipper = PremiumItem("TimeSkipper", list, worldElements, ShopItemType.TimeSkipper,
            TermManager.PremiumTimeSkipper, "Shop/time_skipper_desc");
        // In-app items pass no target term. ShopItemParts still adds parameters to their target
        // text.
        ShopInAppVisualItemNew wallet = InAppItem("Wallet", list, worldElements, ShopItemType.Wallet, TermManager.IapWallet);
        ShopInAppVisualItemNew backpack = InAppItem("Backpack", list, worldElements, ShopItemType.Backapack, TermManager.IapBackpack);
        ShopInAppVisualItemNew treasure = InAppItem("Treasure", list, worldElements, ShopItemType.Treasure, TermManager.IapTreasure);

        // shopItems keeps the same order as the items are built above, from the daily gift to the
        // treasure.
        return SceneKit.Add<UIShopScreenVisualManager>(screen,
            "bg", bg,
            "bgPattern", bgPattern,
            "scrollRectInput", scrollRectInput,
            "worldElements", worldElements,
            "scrollRect", scrollRect,
            "shopItems", new UIRefreshableItem[]
            {
                dailyGift, gemsStack, clockAccelerator, pocketBooster, extraEngineers, timeSkipper, wallet, backpack, treasure
            },
            "dailyGiftButton", dailyGift.GetComponentInChildren<UIShopSpecialElementButtonController>(true).gameObject,
            "gemsParams", TargetParams(gemsStack),
            "acceleratorParams", TargetParams(clockAccelerator),
            "skipperParams", TargetParams(timeSkipper));
    }

    /// <summary>
    /// The only parameters of a shop item are those of its target text.
    /// </summary>
    private static LocalizationParamsManager TargetParams(Component item)
    {
        // Passing true also searches inactive children, and the first LocalizationParamsManager in
        // hierarchy order is returned. In shop items that is the one ShopItemParts adds to the
        // target text.
        return item.GetComponentInChildren<LocalizationParamsManager>(true);
    }

    /// <summary>
    /// The parts every shop item has: background, icon background, model, name, target and the
    /// camera that renders the model.
    /// </summary>
    private static void ShopItemParts(Component item, GameObject world, string nameTerm, string targetTerm)
    {
        GameObject node = item.gameObject;
        RawImage model = RawImage("Model", node);
        Localize name = SceneKit.LocalizedText("Name", node, nameTerm);
        Localize target = SceneKit.LocalizedText("Target", node, targetTerm);
        // Every shop item's target text gets a LocalizationParamsManager, which TargetParams looks
        // up later both in the helpers and in BuildShopScreen.
        SceneKit.Add<LocalizationParamsManager>(target.gameObject);
        // content is the item's own RectTransform. The render camera is a new node under the world
        // elements, not under the item.
        SceneKit.SetFields(item,
            "content", node.GetComponent<RectTransform>(),
            "nameText", name.GetComponent<TextMeshProUGUI>(),
            "targetNameText", target.GetComponent<TextMeshProUGUI>(),
            "bg", SceneKit.Image("Bg", node),
            "iconBG", SceneKit.Image("IconBg", node),
            "modelTexture", model,
            "modelTextureRect", model.GetComponent<RectTransform>(),
            "localizeName", name,
            "localizeTarget", target,
            "renderCamera", SceneKit.Add<Camera>(SceneKit.Node(node.name + "Camera", world)));
    }

    private static ShopInAppVisualItemNew InAppItem(string name, GameObject list, GameObject world, ShopItemType type, string nameTerm)
    {
        // shopItemType is set as the component is added, before ShopItemParts fills in the shared
        // parts.
        ShopInAppVisualItemNew item = SceneKit.Add<ShopInAppVisualItemNew>(SceneKit.Node(name, list), "shopItemType", type);
        ShopItemParts(item, world, nameTerm, null);

        // The button name is built from the item name, so Wallet gives BuyWalletButton.
        UIOrange3DButtonVisuals buyButton = SceneKit.Button3D<UIOrange3DButtonVisuals>("Buy" + name + "Button", item.gameObject);
        TextMeshProUGUI price = SceneKit.Text("Price", buyButton.gameObject);
        Shadow(buyButton, price);
        UIShopInAppButtonController buttonController = SceneKit.Add<UIShopInAppButtonController>(buyButton.gameObject,
            "upgradeCostText", price,
            "uI3DButtonVisuals", buyButton);
        // The click goes to the button's own controller, which also holds the price text.
        Wire(buyButton, buttonController.OnBuyButtonClicked);

        // In-app items get a Bonus text alongside the button controller, and nothing here refers
        // to their target params.
        SceneKit.SetFields(item,
            "bonusText", SceneKit.Text("Bonus", item.gameObject),
            "buttonController", buttonController);
        return item;
    }

    /// <summary>
    /// The target text carries the product's parameters; the pocket booster's button fills its
    /// boost there too.
    /// </summary>
    private static ShopPremiumVisualItemNew PremiumItem(string name, GameObject list, GameObject world, ShopItemType type,
        string nameTerm, string targetTerm)
    {
        ShopPremiumVisualItemNew item = SceneKit.Add<ShopPremiumVisualItemNew>(SceneKit.Node(name, list), "shopItemType", type);
        ShopItemParts(item, world, nameTerm, targetTerm);
        LocalizationParamsManager targetParams = TargetParams(item);

        // The clock accelerator is the one premium item not paid with gems. It gets a plain button
        // named without Buy (ClockAcceleratorButton) and a WATCH label beside its cost. The others
        // get the DiamondActive and DiamondInactive materials and names such as
        // BuyPocketBoosterButton.
        bool paidWithGems = type != ShopItemType.ClockAccelerator;
        UIOrange3DButtonVisuals buyButton = paidWithGems
            ? SceneKit.Button3D<UIOrange3DButtonVisuals>("Buy" + name + "Button", item.gameObject,
                GlobalMaterialType.DiamondActive, GlobalMaterialType.DiamondInactive)
            : SceneKit.Button3D<UIOrange3DButtonVisuals>(name + "Button", item.gameObject);
        TextMeshProUGUI cost = SceneKit.Text("Cost", buyButton.gameObject);
        if (paidWithGems)
        {
            Shadow(buyButton, cost);
        }
        else
        {
            // The cost text and the WATCH label share one shadow component on the button.
            Shadow(buyButton, cost, SceneKit.Text("Label", buyButton.gameObject, "WATCH"));
        }
        // The same target params go to the controller as description and to the item as
        // paramsManager, so both work on one text.
        UIShopPremiumButtonController buttonController = SceneKit.Add<UIShopPremiumButtonController>(buyButton.gameObject,
            "upgradeCostText", cost,
            "uI3DButtonVisuals", buyButton,
            "description", targetParams);
        Wire(buyButton, buttonController.OnBuyButtonClicked);

        SceneKit.SetFields(item,
            "buttonController", buttonController,
            "paramsManager", targetParams);
        return item;
    }

    /// <summary>
    /// The daily gift's target text is its description, with the time left to the next gift.
    /// </summary>
    private static SpecialShopElementVisualItemNew SpecialItem(string name, GameObject list, GameObject world, ShopItemType type,
        string nameTerm, string targetTerm)
    {
        SpecialShopElementVisualItemNew item = SceneKit.Add<SpecialShopElementVisualItemNew>(SceneKit.Node(name, list), "shopItemType", type);
        ShopItemParts(item, world, nameTerm, targetTerm);
        LocalizationParamsManager targetParams = TargetParams(item);

        UIOrange3DButtonVisuals button = SceneKit.Button3D<UIOrange3DButtonVisuals>(name + "Button", item.gameObject);
        // The label reads CLAIM for the daily gift and WATCH for any other type, which here is the
        // gems stack.
        Shadow(button, SceneKit.Text("Label", button.gameObject, type == ShopItemType.DailyGift ? "CLAIM" : "WATCH"));
        // Both special items set dailyGiftTimeParams and dailyGiftDescLocalize, taken from the
        // item's own target text, for the gems stack as well as the daily gift.
        UIShopSpecialElementButtonController buttonController = SceneKit.Add<UIShopSpecialElementButtonController>(button.gameObject,
            "uI3DButtonVisuals", button,
            "dailyGiftTimeParams", targetParams,
            "dailyGiftDescLocalize", targetParams.GetComponent<Localize>());
        Wire(button, buttonController.OnBuyButtonClicked);

        // The item only needs its button controller, since ShopItemParts already filled in the
        // rest.
        SceneKit.SetFields(item, "buttonController", buttonController);
        return item;
    }
}
