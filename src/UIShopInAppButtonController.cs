/*
 * Shows and sells a real-money shop pack. Init stores the item type, puts the store's price string
 * on the label as given, and gives the shared 3D button visuals an activity check that always says
 * yes, plus a callback that recolours the price. A click turns Backapack, Wallet or Treasure into
 * the matching in-app product purchase; any other type does nothing.
 */
using UnityEngine;
using TMPro;
using Sirenix.OdinInspector;
using CrimsonPlugins;

public class UIShopInAppButtonController : MonoBehaviour
{
    [SerializeField] [Required] private TextMeshProUGUI upgradeCostText;
    [SerializeField] [Required] private UIOrange3DButtonVisuals uI3DButtonVisuals;

    private Material activeButtonMaterial;
    private Material inactiveButtonMaterial;

    private ShopItemType shopItemType;

    public void Init(ShopItemType shopItemType, string iapPrice)
    {
        this.shopItemType = shopItemType;

        upgradeCostText.text = iapPrice;

        uI3DButtonVisuals.Init(ShouldBeButtonActive, RefreshStuffWhenButtonStateChanged);
    }

    public void OnBuyButtonClicked()
    {
        if (shopItemType == ShopItemType.Backapack)
            InAppManager.Instance.BuyProduct(InAppProduct.Backpack);
        else if (shopItemType == ShopItemType.Wallet)
            InAppManager.Instance.BuyProduct(InAppProduct.Wallet);
        else if (shopItemType == ShopItemType.Treasure)
            InAppManager.Instance.BuyProduct(InAppProduct.TreasureChest);
    }

    private bool ShouldBeButtonActive()
    {
        return true;
    }

    public void RefreshStuffWhenButtonStateChanged(bool active, UITheme theme)
    {
        // The visuals component calls this whenever the button's state changes, so the price
        // colour follows the active or inactive state under the current theme.
        upgradeCostText.color = active ? theme.ScreenPanelUpgradeButtonCostTextColor : theme.GeneralGreyButtonTextColor;
    }
}
