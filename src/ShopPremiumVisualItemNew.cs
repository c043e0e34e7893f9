/*
 * Shows a premium-currency shop entry, built the same way as the in-app one. Init reads the cost
 * of the matching premium product from RV.RV, passes type and cost to the button controller, and
 * creates the model render texture. For the extra-engineers type, Update writes the engineer count
 * after a reset into the ENG_AMOUNT localization parameter every frame, so the text follows the
 * live value. The texture is owned here and released before a rebuild and in OnDestroy.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using I2.Loc;
using RV;
using TMPro;
using UnityEngine.UI;
using IdleCore;

public class ShopPremiumVisualItemNew : UIRefreshableItem, IShopItem
{
    [SerializeField, Required]
    private RectTransform content;
    [SerializeField, Required]
    private TextMeshProUGUI nameText;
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
    private UIShopPremiumButtonController buttonController;
    [SerializeField, Required]
    private Localize localizeName;
    [SerializeField, Required]
    private Localize localizeTarget;
    [SerializeField]
    private ShopItemType shopItemType;
    [SerializeField, Required]
    private Camera renderCamera;
    /// <summary>
    /// Used only for the extra-engineers type, to fill ENG_AMOUNT.
    /// </summary>
    [SerializeField, Required]
    private LocalizationParamsManager paramsManager;

    private RenderTexture modelRenderTexture;

    void IShopItem.Init()
    {
        // Types other than the three premium products give the button an empty cost string.
        var premiumCost = string.Empty;
        if (shopItemType == ShopItemType.ExtraEnginners)
        {
            // The cost is passed as plain ToString text with no currency sign, unlike the in-app
            // price.
            premiumCost = RV.RV.PremiumProductCost(PremiumShopProduct.ExtraEngineers).ToString();
        }
        else if (shopItemType == ShopItemType.PocketBooster)
        {
            premiumCost = RV.RV.PremiumProductCost(PremiumShopProduct.PocketBooster).ToString();
        }
        else if (shopItemType == ShopItemType.TimeSkipper)
        {
            premiumCost = RV.RV.PremiumProductCost(PremiumShopProduct.TimeSkipper).ToString();
        }

        buttonController.Init(shopItemType, premiumCost);

        // Only for objects
        TryCreateModelTexture();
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
    }

    protected void Update()
    {
        RefreshEngineersText();
    }

    private void RefreshEngineersText()
    {
        if (shopItemType == ShopItemType.ExtraEnginners)
        {
            // Wrapping the count in Cash lets ValueAsString split it into a number and a suffix,
            // which are joined with a space below.
            var engineersLeft = new Cash(
                IdleCoreManager.Instance.UIReader.GetEngineersCountAfterReset());
            var engineersAmount = string.Format("{0} {1}", engineersLeft.ValueAsString().value, engineersLeft.ValueAsString().suffix);
            paramsManager.SetParameterValue("ENG_AMOUNT", engineersAmount, true);
        }
    }

    private void TryCreateModelTexture()
    {
        // Should be released first
        if (modelRenderTexture != null)
        {
            modelRenderTexture.Release();
            Destroy(modelRenderTexture);
        }

        // Sizing matches the other shop entries: 26.5% of the content width minus 20, by the model
        // rect height, truncated to int.
        var modelTextureSize = CommonMethods.GetRenderTextureSize((content.rect.width * 0.265f) - 20f, modelTextureRect.rect.size.y);

        modelRenderTexture = new RenderTexture((int)modelTextureSize.x, (int)modelTextureSize.y, 32);
        modelRenderTexture.name = string.Format("{0}_RenderTexture_{1}x{2}", nameText.text, modelTextureSize.x, modelTextureSize.y);
        renderCamera.targetTexture = modelRenderTexture;
        modelTexture.texture = modelRenderTexture;
    }

    private void OnDestroy()
    {
        // Frees the last texture together with the component.
        if (modelRenderTexture != null)
        {
            modelRenderTexture.Release();
            Destroy(modelRenderTexture);
        }
    }
}
