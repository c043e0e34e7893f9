/*
 * Sets up the shop screen and reacts to in-app purchases. Init connects the scroll input, exposes
 * the daily gift button and scroll components to the tutorial, fills localized texts with tuning
 * values, initializes every shop item and subscribes to purchase results. Results open a success
 * or failure popup. Enabling and disabling the screen also shows and hides a separate
 * world-objects root.
 */
using CrimsonPlugins;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShopScreenVisualManager : UIRefreshableItem
{
    [SerializeField] [Required] private Image bg;
    [SerializeField] [Required] private Image bgPattern;
    [SerializeField] [Required] private UIScrollRectInput scrollRectInput;
    [SerializeField] [Required] private GameObject worldElements;
    [SerializeField] [Required] private UIScrollRectDisabledUnityInput scrollRect;

    [SerializeField] [Required] private UIRefreshableItem[] shopItems;

    [SerializeField] [Required] private GameObject dailyGiftButton;

    [SerializeField] [Required] private I2.Loc.LocalizationParamsManager gemsParams;
    [SerializeField] [Required] private I2.Loc.LocalizationParamsManager acceleratorParams;
    [SerializeField] [Required] private I2.Loc.LocalizationParamsManager skipperParams;

    List<BuildingVisualItem> buildings = new List<BuildingVisualItem>();

    public void Init(Tutorial.TutorialData tutorialData)
    {
        // The two strings are the keys handed to the scroll input for its horizontal and vertical
        // positions.
        scrollRectInput.Init("SCROLL_SHOP_HORIZONTAL_POSITION", "SCROLL_SHOP_VERTICAL_POSITION");

        // The tutorial later needs these objects, so Init must run before the tutorial uses them.
        tutorialData.DailyGiftButton = dailyGiftButton;
        tutorialData.shopScrollRect = scrollRect;
        tutorialData.shopScrollRectInput = scrollRectInput;
        tutorialData.ShopBG = scrollRectInput.GetComponent<RectTransform>();

        // Fills the localized descriptions with current tuning numbers; the last argument asks the
        // manager to apply the new values right away.
        gemsParams.SetParameterValue("BONUS_GEMS", RV.RV.GemsStackPremiumCashAmountToAdd.ToString(), true);
        skipperParams.SetParameterValue("SKIPPER_TIME", RV.RV.TimeSkipperDaysToSkip.ToString(), true);
        acceleratorParams.SetParameterValue("CLOCK_ACCELERATOR_TIME", RV.RV.ClockAcceleratorMinutesToSkip.ToString(), true);

        // Each entry must also implement IShopItem: otherwise the cast gives null and the Init
        // call throws.
        foreach(var item in shopItems)
        {
            (item as IShopItem).Init();
        }

        // Subscribes for purchase results; OnDestroy removes the same handler so the manager keeps
        // no reference to a destroyed screen.
        InAppManager.Instance.RegisterToOnProductBought(OnProductBought);
    }

    private void OnDestroy()
    {
        // The check skips unsubscribing when the purchase manager instance is already gone.
        if (InAppManager.Instance != null)
        {
            InAppManager.Instance.UnregisterFromOnProductBought(OnProductBought);
        }
    }

    /// <summary>
    /// Shows a pack purchase's result; a success also names the bought pack.
    /// </summary>
    private void OnProductBought(InAppProduct product, bool success)
    {
        if (success)
        {
            // Any product other than Wallet or Backpack gets the treasure term.
            var packTerm = product == InAppProduct.Wallet ? TermManager.IapWallet
                : product == InAppProduct.Backpack ? TermManager.IapBackpack
                : TermManager.IapTreasure;
            PopupManager.Instance.TryDisplayShopAndInappPopUp(TermManager.PurchaseSuccessTitle, TermManager.PurchaseSuccessText1, packTerm);
        }
        else
        {
            PopupManager.Instance.TryDisplayShopAndInappPopUp(TermManager.PurchaseFailedTitle, TermManager.PurchaseFailedText1, null);
        }
    }

    public override void InitialSetup()
    {
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        worldElements.SetActive(true);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Uses Unity's null check because worldElements may already be destroyed when OnDisable
        // runs during teardown.
        if (worldElements != null)
        {
            worldElements.SetActive(false);
        }
    }

    public override void RefreshTheme(UITheme theme)
    {
        bg.color = theme.ScreenPanelBg;
        bgPattern.sprite = theme.StandardBannerPattern;
    }
}
