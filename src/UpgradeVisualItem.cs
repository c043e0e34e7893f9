/*
 * Shows one upgrade card: localized name and target, a bonus percentage line, a live model preview
 * and the buy button. Init stores the upgrade, picks localization terms from its level and target,
 * and fetches the matching ScreenUpgrade from ScreenElementsController. It then points the preview
 * at that plane's camera render texture and passes the upgrade to the button controller. The list
 * manager reads UpgradeInfo to compare cards with offered upgrades, and GetBuyButton to hand the
 * tutorial its first button.
 */
using IdleCore;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using I2.Loc;

public class UpgradeVisualItem : UIRefreshableItem
{
    #region SERIALIZED FIELDS

    [SerializeField]
    [Required]
    private TextMeshProUGUI nameText;
    [SerializeField]
    [Required]
    private TextMeshProUGUI bonusText;
    [SerializeField]
    [Required]
    private TextMeshProUGUI targetNameText;
    [SerializeField]
    [Required]
    private Image bg;
    [SerializeField]
    [Required]
    private Image iconBG;
    [SerializeField]
    [Required]
    private RawImage modelTexture;
    [SerializeField]
    [Required]
    private RectTransform modelTextureRect;
    [SerializeField]
    [Required]
    private UIUpgradeButtonController upgradeButtonController;
    [SerializeField]
    [Required]
    private Localize localizeName;
    [SerializeField]
    [Required]
    private Localize localizeTarget;

    #endregion

    #region FIELDS

    /// <summary>
    /// Set by Init; read by the list manager to match this card to an offered upgrade.
    /// </summary>
    private Upgrade upgradeInfo;

    /// <summary>
    /// Either created here or taken from the plane camera's existing target texture.
    /// </summary>
    private RenderTexture modelRenderTexture;

    #endregion

    #region PROPERTIES

    public Upgrade UpgradeInfo => upgradeInfo;

    #endregion


    public void Init(string name, Upgrade upgradeInfo)
    {
        int worldID = CachedPlayerData.WorldID;
        this.upgradeInfo = upgradeInfo;

        // Named for the next level: a card for a level 0 upgrade asks for the level 1 name term.
        localizeName.SetTerm(TermManager.GetUpgradeNameTerm(name, upgradeInfo.Level + 1));
        
		ScreenUpgrade screen = null;

        switch (upgradeInfo.Type)
        {
            case UpgradeType.BuildingIncomeUpgrade:
                // Example: TargetID 17 uses building info 7 (17 % 10) and ScreenUpgrade 2 (17 %
                // 5); cash income upgrades use ScreenUpgrade 5.
                localizeTarget.SetTerm(TermManager.GetTitleTermFor(DBs.BuildingsVisualInfoDB(worldID).Infos[upgradeInfo.TargetID % 10].Name));
				screen = ScreenElementsController.Instance.GetUpgrade(upgradeInfo.TargetID % 5);
                break;
            case UpgradeType.CashIncomeUpgrade:
                localizeTarget.SetTerm(TermManager.AllVehicles);
 				screen = ScreenElementsController.Instance.GetUpgrade(5);
                break;
        }
        // TryCreateModelTexture needs a non-null plane, which only the two cases above provide.
        TryCreateModelTexture(screen);

        upgradeButtonController.Init(upgradeInfo);
    }

    public UIUpgradeButtonController GetBuyButton()
    {
        return upgradeButtonController;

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
        // Example: a multiplier of 0.25 shows "+ 25" in the main colour followed by "%" in the
        // secondary colour.
        bonusText.text = $"<color=#{ColorUtility.ToHtmlStringRGBA(theme.UpgradesScreenBonusTextMainColor)}>+ {(DBs.CommonSettings.UpgradeMultiplier * 100f).ToString()}" +
                $"<color=#{ColorUtility.ToHtmlStringRGBA(theme.UpgradesScreenBonusTextSecondaryColor)}>%";
    }

    private bool CanAfford()
    {
        var cash = IdleCoreManager.Instance.UIReader.GetCurrentCash();
        return cash.HasAmount(upgradeInfo.NextLevelCost);
    }

    private void TryCreateModelTexture(ScreenUpgrade plane)
    {
        // On re-initialization the earlier texture is released before a new one is chosen.
        if (modelRenderTexture != null)
        {
            modelRenderTexture.Release();
        }

        // The first card to use a plane creates its texture; later cards on the same plane reuse
        // the camera's target.
        if (plane.Camera.targetTexture == null)
        {
            var size = CommonMethods.GetRenderTextureSize(modelTextureRect);
            // Size comes from the preview rect; 32 is the depth buffer bit count.
            modelRenderTexture = new RenderTexture((int)size.x, (int)size.y, 32);
            modelRenderTexture.name = $"{nameText.text}_RenderTexture_{size}x{size}";
            plane.Camera.targetTexture = modelRenderTexture;
            modelTexture.texture = modelRenderTexture;
        }
        else
        {
            modelRenderTexture = plane.Camera.targetTexture;
            modelTexture.texture = modelRenderTexture;
        }
    }
}
