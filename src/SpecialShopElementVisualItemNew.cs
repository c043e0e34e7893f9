/*
 * Shows a special-offer shop entry. For the time-accelerator or gems-stack type, Init fills a
 * localization parameter with the gem amount from RV.RV. It then initializes the button with the
 * type alone and builds the model render texture. RefreshTheme uses the shop-screen theme colors,
 * where the other shop entries use the upgrades-screen ones. The texture is released before each
 * rebuild and on destroy.
 */
using IdleCore;
using Sirenix.OdinInspector;
using UnityEngine;
using I2.Loc;
using RV;
using TMPro;
using UnityEngine.UI;

public class SpecialShopElementVisualItemNew : UIRefreshableItem, IShopItem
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
    private UIShopSpecialElementButtonController buttonController;
    [SerializeField, Required]
    private Localize localizeName;
    [SerializeField, Required]
    private Localize localizeTarget;
    [SerializeField]
    private ShopItemType shopItemType;
    [SerializeField, Required]
    private Camera renderCamera;

    private RenderTexture modelRenderTexture;

    void IShopItem.Init()
    {
        if (shopItemType == ShopItemType.TimeAccelerator)
        {
            // Both branches write GemsStackPremiumCashAmountToAdd: as GEMS_AMOUNT on the name for
            // TimeAccelerator, and as BONUS_GEMS on the target for GemsStack. A
            // LocalizationParamsManager must sit on the same object as each Localize, or
            // GetComponent returns null and the call throws.
            localizeName.GetComponent<LocalizationParamsManager>().SetParameterValue("GEMS_AMOUNT", RV.RV.GemsStackPremiumCashAmountToAdd.ToString(), true);
        }
        else if (shopItemType == ShopItemType.GemsStack)
        {
            localizeTarget.GetComponent<LocalizationParamsManager>().SetParameterValue("BONUS_GEMS", RV.RV.GemsStackPremiumCashAmountToAdd.ToString(), true);
        }

        // No price is passed, so the controller gets only the type.
        buttonController.Init(shopItemType);

        // Only for objects
        TryCreateModelTexture();
    }
    public override void InitialSetup()
    {
    }
    public override void RefreshTheme(UITheme theme)
    {
        nameText.color = theme.ShopScreenElemNameTextColor;
        targetNameText.color = theme.ShopScreenElemTargetTextColor;
        bg.color = theme.ShopScreenElemBg;
        iconBG.color = theme.ShopScreenIconBg;
    }

    private void TryCreateModelTexture()
    {
        // Should be released first
        if (modelRenderTexture != null)
        {
            modelRenderTexture.Release();
            Destroy(modelRenderTexture);
        }

        // Same sizing rule as the other entries. For example, content 600 wide gives 600 * 0.265 -
        // 20 = 139 units of width before truncation.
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
