/*
 * Drives one premium-currency shop button. Init stores the item type and fills the cost label:
 * PocketBooster reads its own cost and level, and every other type shows the passed price. It then
 * hands the shared button visuals a per-type activity check and a recolour callback. A click
 * routes to a rewarded video for ClockAccelerator or to a premium purchase for the rest, and
 * PocketBooster refreshes its label and description right after buying.
 */
using I2.Loc;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using RV;
using CrimsonPlugins;
using IdleCore;
using Sirenix.OdinInspector;

public class UIShopPremiumButtonController : MonoBehaviour
{
    [SerializeField] [Required] private TextMeshProUGUI upgradeCostText;
    [SerializeField] [Required] private UIOrange3DButtonVisuals uI3DButtonVisuals;
    [SerializeField] private LocalizationParamsManager description;

    private Material activeButtonMaterial;
    private Material inactiveButtonMaterial;

    private ShopItemType shopItemType;

    public void Init(ShopItemType shopItemType, string itemPrice)
    {
        this.shopItemType = shopItemType;
        // PocketBooster ignores itemPrice and reads its current cost itself, because that cost can
        // change after each purchase.
        if (shopItemType == ShopItemType.PocketBooster)
        {
            RefreshPocketBooster();
        }
        else
        {
            upgradeCostText.SetText(itemPrice);
        }

        // Forces an immediate layout pass on the label's parent so the container resizes to the
        // new text in the same frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(upgradeCostText.transform.parent.GetComponent<RectTransform>());

        uI3DButtonVisuals.Init(ShouldBeButtonActive, RefreshStuffWhenButtonStateChanged);
    }

    private void RefreshPocketBooster()
    {
        double itemPrice = RV.RV.PremiumProductCost(PremiumShopProduct.PocketBooster);
        var pocketBoosterLevel = IdleCoreManager.Instance.UIReader.GetPocketBoosterLevel();
        // Shows the boost as 2 to the power of level + 1, so level 0 shows 2 and level 2 shows 8.
        description.SetParameterValue("BOOSTER_BOOST", Mathf.Pow(2, pocketBoosterLevel + 1).ToString(), true);
        // Convert.ToInt32 rounds the double cost to the nearest integer, and an exact half goes to
        // the even neighbour.
        upgradeCostText.SetText(Convert.ToInt32(itemPrice).ToString());
    }

    public void OnBuyButtonClicked()
    {
        if (shopItemType == ShopItemType.ClockAccelerator)
            AdAdapter.Instance.ShowRewardedVideo(OnClockAcceleratorVideoWatched);
        else if (shopItemType == ShopItemType.ExtraEnginners)
            IdleCoreManager.Instance.UIWriter.TryBuyPremiumProduct(PremiumShopProduct.ExtraEngineers);
        else if (shopItemType == ShopItemType.PocketBooster)
        {
            // The refresh below runs whether or not TryBuyPremiumProduct succeeded, so the label
            // always reflects the latest level and cost.
            IdleCoreManager.Instance.UIWriter.TryBuyPremiumProduct(PremiumShopProduct.PocketBooster);
            RefreshPocketBooster();
        } 
        else if (shopItemType == ShopItemType.TimeSkipper)
            IdleCoreManager.Instance.UIWriter.TryBuyPremiumProduct(PremiumShopProduct.TimeSkipper);
    }

    /// <summary>
    /// The ad callback passes whether to reward, and only then is the accelerator granted.
    /// </summary>
    private void OnClockAcceleratorVideoWatched(bool shouldReward)
    {
        if (shouldReward)
        {
            IncomeCalculator.OnClockAcceleratorBought();
        }
    }

    /// <summary>
    /// ClockAccelerator is active only while a rewarded video is ready. The three premium products
    /// are active when stored premium cash covers the cost, so a cash of 50 against a cost of 50
    /// counts as affordable.
    /// </summary>
    private bool ShouldBeButtonActive()
    {
        if(shopItemType == ShopItemType.ClockAccelerator)
        {
            return AdAdapter.Instance.IsRewardedVideoReady();
        }
        else if(shopItemType == ShopItemType.ExtraEnginners)
        {
            int premiumCash = StoredData.CloudData.CommonVariables.PremiumCash;
            int cost = RV.RV.PremiumProductCost(PremiumShopProduct.ExtraEngineers);

            return premiumCash >= cost;
        }
        else if (shopItemType == ShopItemType.PocketBooster)
        {
            int premiumCash = StoredData.CloudData.CommonVariables.PremiumCash;
            double itemCost = RV.RV.PremiumProductCost(PremiumShopProduct.PocketBooster);

            // Here the int cash is compared with a double cost, unlike the int comparisons of the
            // other branches.
            return premiumCash >= itemCost;
        }
        else if (shopItemType == ShopItemType.TimeSkipper)
        {
            int premiumCash = StoredData.CloudData.CommonVariables.PremiumCash;
            int cost = RV.RV.PremiumProductCost(PremiumShopProduct.TimeSkipper);

            return premiumCash >= cost;
        }

        // Any other item type counts as active.
        return true;
    }

    public void RefreshStuffWhenButtonStateChanged(bool active, UITheme theme)
    {
        upgradeCostText.color = active ? theme.ScreenPanelUpgradeButtonCostTextColor : theme.GeneralGreyButtonTextColor;
    }
}
