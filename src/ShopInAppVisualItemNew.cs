/*
 * Shows one real-money shop entry. IShopItem.Init picks the in-app product matching the serialized
 * shopItemType, formats its price with a dollar sign, shows the bonus from the shop price table,
 * and passes type and price to the button controller. It then builds a render texture that a
 * camera draws the item's model into. RefreshTheme recolors texts and backgrounds from a UITheme.
 * The component owns the texture, releasing and destroying it before each replacement and again in
 * OnDestroy.
 */
using System.Linq;
using Sirenix.OdinInspector;
using IdleCore;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopInAppVisualItemNew : UIRefreshableItem, IShopItem
{
    [SerializeField, Required]
    private RectTransform content;
    [SerializeField, Required]
    private TextMeshProUGUI nameText;
    [SerializeField, Required]
    private TextMeshProUGUI bonusText;
    [SerializeField, Required]
    private TextMeshProUGUI targetNameText;
    [SerializeField, Required]
    private Image bg;
    [SerializeField, Required]
    private Image iconBG;
    [SerializeField, Required]
    private RawImage modelTexture;
    [SerializeField, Required]
    private RectTransform modelTextureRect;
    [SerializeField, Required]
    private UIShopInAppButtonController buttonController;
    [SerializeField, Required]
    private Localize localizeName;
    [SerializeField, Required]
    private Localize localizeTarget;
    [SerializeField]
    private ShopItemType shopItemType;
    [SerializeField, Required]
    private Camera renderCamera;

    /// <summary>
    /// Serves both as renderCamera's target and as the image modelTexture displays. It is null
    /// until the first Init.
    /// </summary>
    private RenderTexture modelRenderTexture;

    void IShopItem.Init()
    {
        // Types other than Wallet, Backapack and Treasure leave the price empty and the bonus text
        // unchanged. The button is still initialized, with that empty price.
        var price = string.Empty;

        if (shopItemType == ShopItemType.Wallet)
        {
            price = "$" + DBs.InAppDB.GetInAppInfo(InAppProduct.Wallet).GetPriceAsStringWith99();
            // First throws if the price table has no row for the product, so each of these three
            // products needs an entry.
            bonusText.SetText(DBs.ShopPrices.ShopPricesInfo.First(v => v.InAppProduct == InAppProduct.Wallet).PremiumCashBonus.ToString());
        }
        else if (shopItemType == ShopItemType.Backapack)
        {
            price = "$" + DBs.InAppDB.GetInAppInfo(InAppProduct.Backpack).GetPriceAsStringWith99();
            bonusText.SetText(DBs.ShopPrices.ShopPricesInfo.First(v => v.InAppProduct == InAppProduct.Backpack).PremiumCashBonus.ToString());
        }
        else if (shopItemType == ShopItemType.Treasure)
        {
            price = "$" + DBs.InAppDB.GetInAppInfo(InAppProduct.TreasureChest).GetPriceAsStringWith99();
            bonusText.SetText(DBs.ShopPrices.ShopPricesInfo.First(v => v.InAppProduct == InAppProduct.TreasureChest).PremiumCashBonus.ToString());
        }

        buttonController.Init(shopItemType, price);

        // Only for objects
        TryCreateModelTexture();
    }

    public GameObject GetBuyButton()
    {
        // Returns the button controller's GameObject, not a Button component.
        return buttonController.gameObject;
    }
    public override void InitialSetup()
    {
    }
    public override void RefreshTheme(UITheme theme)
    {
        nameText.color = theme.UpgradesScreenElemNameTextColor;
        targetNameText.color = theme.UpgradesScreenElemTargetTextColor;
        bg.color = theme.UpgradesScreenElemBg;
        iconBG.color = theme.UpgradesScreenIconBg;
        bonusText.color = theme.ShopScreenBonusTextMainColor;
    }

    /// <summary>
    /// May be called again on re-init, so the old texture is released and destroyed before a new
    /// one is made.
    /// </summary>
    private void TryCreateModelTexture()
    {
        // Should be released first
        if (modelRenderTexture != null)
        {
            modelRenderTexture.Release();
            Destroy(modelRenderTexture);
        }

        // Width is 26.5% of the content width minus 20, and height is the model rect's height. For
        // example, content 800 wide and a rect 200 high pass 192 by 200 to GetRenderTextureSize.
        // The result is truncated to int below, with a 32-bit depth buffer.
        var modelTextureSize = CommonMethods.GetRenderTextureSize((content.rect.width * 0.265f) - 20f, modelTextureRect.rect.size.y);

        modelRenderTexture = new RenderTexture((int)modelTextureSize.x, (int)modelTextureSize.y, 32);
        modelRenderTexture.name = string.Format("{0}_RenderTexture_{1}x{2}", nameText.text, modelTextureSize.x, modelTextureSize.y);
        renderCamera.targetTexture = modelRenderTexture;
        modelTexture.texture = modelRenderTexture;
    }

    private void OnDestroy()
    {
        // Frees the last texture together with the component, matching the release done before
        // each rebuild.
        if (modelRenderTexture != null)
        {
            modelRenderTexture.Release();
            Destroy(modelRenderTexture);
        }
    }
}
