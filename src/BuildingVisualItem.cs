/*
 * One building's card on the buildings screen. Init reads the level from CachedPlayerData, applies
 * the bought or locked look, starts the four child controllers and refreshes. After that, upgrade
 * clicks, total-income changes and multi-buy changes redraw the card through Refresh or
 * RefreshCostVisual. A bought building shows its 3D model: a ScreenPlane camera renders into a
 * RenderTexture that the card owns. The texture is rebuilt after a story-note popup closes and
 * released on destroy. Event handlers are added in Awake and removed in OnDestroy, so they stay
 * attached even while the card is disabled.
 */
using System.Linq;
using I2.Loc;
using IdleCore;
using IdleSpaceUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

public class BuildingVisualItem : UIRefreshableItem
{
    [SerializeField] private Color enabledColorText = Color.magenta;
    [SerializeField][Required] private GameObject speedUpTextObject;
    [SerializeField][Required] private RawImage modelTexture;
    [SerializeField][Required] private RectTransform modelTextureRect;
    [SerializeField][Required] private Image bg;
    [SerializeField][Required] private Image unlockedBg;
    [SerializeField][Required] private UILockedPlaneBG lockedBg;
    [SerializeField][Required] private Image iconBg;
    [SerializeField][Required] private TextMeshProUGUI nameText;
    [SerializeField][Required] private TextMeshProUGUI incomeText;
    [SerializeField][Required] private BuildingUpgradeButtonController upgradeButtonController;
    [SerializeField][Required] private BuildingVisualItemSideBarsController sideBarsController;
    [SerializeField][Required] private IncomeBarController incomeBarController;
    [SerializeField][Required] private StoryNoteController storyNoteController;
    [SerializeField][Required] private Material mat;
    [SerializeField][Required] private Image lockedGarageBgImage;
    [SerializeField][Required] private Image lockInGarageImage;
    [SerializeField][Required] private Localize localizeName;
    
    public int BuildingID => buildingID;
    public int BuildingLevel => buildingLevel;
    /// <summary>
    /// Set by SetIncomeMode. At level 0 it keeps its previous value.
    /// </summary>
    public bool IsIncomePerSecondMode => isIncomePerSecondModeEnabled;
    
    private int buildingID;
    private int buildingLevel;
    private bool isIncomePerSecondModeEnabled;
    /// <summary>
    /// Owned by this card. It is released and destroyed before it is replaced, and again in
    /// OnDestroy.
    /// </summary>
    private RenderTexture modelRenderTexture;
    /// <summary>
    /// Assigned only in TryCreateModelTexture, which runs only for bought buildings.
    /// </summary>
    private ScreenPlane plane;

    public void Init(BuildingVisualInfo info)
    {
        buildingID = info.BuildingID;
        
        buildingLevel = CachedPlayerData.GetBuildingLevel(buildingID);
        
        SetBuildingBought(buildingLevel > 0, false);
        
        // The name comes from entry buildingID % 10 of the current world's info list. For example,
        // ID 23 reads entry 3. For unbought buildings this is the only place the name is set.
        localizeName.SetTerm(TermManager.GetTitleTermFor(DBs.BuildingsVisualInfoDB(CachedPlayerData.WorldID).Infos[buildingID % 10].Name));
        InitControllers();
        Refresh();
    }
    
    public override void InitialSetup()
    {
        unlockedBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.CloudsInGarageAndStoryNote);
        lockedGarageBgImage.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.GarageLockedBg);
    }

    public override void RefreshTheme(UITheme theme)
    {
        bg.color = theme.ScreenPanelBuildingBg;
        iconBg.color = theme.ScreenPanelBuildingIconBg;
        lockInGarageImage.color = theme.ScreenPanelLockInGarageColor;

        // RefreshIncomeVisual sets the same bonus color again for levels above 0.
        if (buildingLevel <= 0)
        {
            incomeText.color = theme.GeneralGreyButtonTextColor;
        }
        else
        {
            incomeText.color = theme.UpgradesScreenBonusTextMainColor;
        }
    }
    
    public void OnUpgradeButton()
    {
        // Read before the upgrade, so a first purchase can be detected afterwards.
        bool wasBuildingEverBought = StoredData.CloudData.BuildingsProgressData[buildingID].WasEverBought;
        IdleCoreManager.Instance.UIWriter.TryUpgradeBuilding(buildingID, StoredDataHelper.Buildings.GetCurrentMultiBuyMultiplier());
        // Read back after the upgrade, so an attempt that cash did not cover leaves the level as it was.
        int newLevel = CachedPlayerData.GetBuildingLevel(buildingID);

        // NextIncomeSpeedLevel still holds the value from the previous Refresh. Example:
        // thresholds 25, 50, 100, level 24 with next 25; buying up to 34 plays the animation
        // because 34 ≥ 25 and 34 ≤ 100.
        if (newLevel >= sideBarsController.NextIncomeSpeedLevel &&
            newLevel <= DBs.CommonSettings.BuildingsIncomeSpeedBoostsLevels.Last())
        {
            ShowSpeedUpAnimation();
        }

        // Must be stored before Refresh, because the side bars read BuildingLevel.
        buildingLevel = newLevel;
        Refresh();

        // The story popup is offered only on the first purchase.
        if (!wasBuildingEverBought && buildingLevel > 0)
        {
            PopupManager.Instance.TryDisplayGameStoryPopUp(buildingID);
        }
    }

    /// <summary>
    /// Redraws from the cached buildingLevel, which only Init and OnUpgradeButton update.
    /// </summary>
    public void OnUpgraded()
    {
        Refresh();
    }

    public void OnBought()
    {
        // Must come first: with true it calls TryCreateModelTexture, which assigns plane before
        // the Animator call below.
        SetBuildingBought(true, true);
        localizeName.SetTerm(TermManager.GetTitleTermFor(DBs.BuildingsVisualInfoDB(CachedPlayerData.WorldID).Infos[buildingID % 10].Name));
        incomeBarController.OnBuildingBought();
        plane.GetComponentInChildren<Animator>().Play("wow");
    }

    public GameObject GetBuyButton()
    {
        return upgradeButtonController.gameObject;
    }
    
    private void Awake()
    {
        RegisterDelegates();
    }

    /// <summary>
    /// Removes the handlers from the static events so they no longer call into this destroyed card.
    /// </summary>
    private void OnDestroy()
    {
        UnregisterDelegates();

        if (modelRenderTexture != null)
        {
            modelRenderTexture.Release();
            Destroy(modelRenderTexture);
        }
    }

    /// <summary>
    /// The side bars and income bar receive this card so they can read its level and mode.
    /// </summary>
    private void InitControllers()
    {
        sideBarsController.Init(this);
        upgradeButtonController.Init(buildingID);
        storyNoteController.Init(buildingID);
        incomeBarController.Init(this);
    }

    /// <summary>
    /// Releases and destroys any previous texture, then renders the model plane's camera into a
    /// texture sized to the rect with a 32-bit depth buffer.
    /// </summary>
    private void TryCreateModelTexture()
    {
        if (modelRenderTexture != null)
        {
            modelRenderTexture.Release();
            Destroy(modelRenderTexture);
        }

        // The same buildingID % 10 index that picks the name picks the plane.
        plane = ScreenElementsController.Instance.GetPlane(buildingID % 10);

        Vector2 textureSize = CommonMethods.GetRenderTextureSize(modelTextureRect);

        modelRenderTexture = new RenderTexture((int) textureSize.x, (int) textureSize.y, 32);
        modelRenderTexture.name = $"{nameText.text}_RenderTexture_{textureSize}x{textureSize}";
        plane.Camera.targetTexture = modelRenderTexture;
        // Zero alpha leaves the camera background transparent in the RawImage, so only the model
        // shows.
        plane.Camera.backgroundColor = new Color(plane.Camera.backgroundColor.r, plane.Camera.backgroundColor.g,
            plane.Camera.backgroundColor.b, 0);
        modelTexture.texture = modelRenderTexture;
    }
    
    /// <summary>
    /// firstBought is passed to lockedBg.Open. OnBought passes true and Init passes false.
    /// </summary>
    private void SetBuildingBought(bool isBought, bool firstBought)
    {
        upgradeButtonController.SetBuildingBought(isBought);
        sideBarsController.SetBuildingBought(isBought);

        modelTexture.enabled = isBought;

        if (isBought)
        {
            localizeName.SetTerm(TermManager.GetTitleTermFor(DBs.BuildingsVisualInfoDB(CachedPlayerData.WorldID).Infos[buildingID % 10].Name));
            nameText.color = enabledColorText;
            incomeBarController.SetIncomeBarActive(isBought);
            TryCreateModelTexture();
            // Runs after TryCreateModelTexture, which has just set plane.
            plane.GetComponentInChildren<Animator>().enabled = true;
        }
        else
        {
            // The theme is looked up by its WorldID field, not by list position.
            nameText.color = DBs.UIThemeDB.Themes.Find(x => x.WorldID == CachedPlayerData.WorldID)
                .GeneralGreyButtonTextColor;
            incomeBarController.SetIncomeBarActive(false);
        }

        unlockedBg.gameObject.SetActive(isBought);

        if (isBought)
        {
            lockedBg.Open(firstBought);
        }
        else
        {
            lockedBg.Close();
        }

        SetStoryNotesDependentObjects(isBought);
    }

    private void SetStoryNotesDependentObjects(bool isBought)
    {
        if (isBought)
        {
            storyNoteController.SetButtonActive(true);


            if (!StoredDataHelper.Buildings.WasBuildingEverBought(buildingID))
            {
                PopupManager.Instance.TryDisplayGameStoryPopUp(buildingID);
            }
        }
        else
        {
            storyNoteController.SetButtonActive(false);
        }
    }

    /// <summary>
    /// RefreshLevelsBar must run first: it updates NextIncomeSpeedLevel, which
    /// SetNextLevelBarImageFill reads.
    /// </summary>
    private void Refresh()
    {
        sideBarsController.RefreshLevelsBar();
        sideBarsController.SetNextLevelBarImageFill(buildingLevel);

        SetIncomeMode();

        RefreshVisual();
    }

    private void ShowSpeedUpAnimation()
    {
        speedUpTextObject.GetComponent<BuildingVisualItemSpeedUpTextController>().PlaySpeedUpAnimation();
    }

    private void RefreshIncomeVisual()
    {
        if (buildingLevel != 0)
        {
            Cash buildingIncome = IdleCoreManager.Instance.UIReader.GetBuildingIncome(buildingID);
            incomeText.color = DBs.UIThemeDB.Themes.Find(x => x.WorldID == CachedPlayerData.WorldID)
                .UpgradesScreenBonusTextMainColor;

            // Short cycles are shown per second. Example: 100 income every 0.25 s is shown as 400 /
            // s, while a cycle longer than the cap shows the raw amount per cycle.
            if (IdleCoreManager.Instance.UIReader.GetBuildingIncomeTime(buildingID, buildingLevel) <=
                DBs.CommonSettings.IncomeTimeCap)
            {
                buildingIncome = GetBuildingIncomePerSecond(buildingIncome,
                    IdleCoreManager.Instance.UIReader.GetBuildingIncomeTime(buildingID, buildingLevel));
                incomeText.text = $"{buildingIncome.ValueAsString().value} {buildingIncome.ValueAsString().suffix} / s";
            }
            else
            {
                incomeText.text = $"{buildingIncome.ValueAsString().value} {buildingIncome.ValueAsString().suffix}";
            }
        }
        else
        {
            // An unbought building, at level 0, shows "??" in place of an income.
            incomeText.text = "??";
        }
    }

    /// <summary>
    /// Uses the same cap test as RefreshIncomeVisual, so the flag matches the text format.
    /// </summary>
    private void SetIncomeMode()
    {
        if (buildingLevel != 0)
        {
            if (IdleCoreManager.Instance.UIReader.GetBuildingIncomeTime(buildingID, buildingLevel) <= DBs.CommonSettings.IncomeTimeCap)
            {
                isIncomePerSecondModeEnabled = true;
            }
            else
            {
                isIncomePerSecondModeEnabled = false;
            }
        }
        
    }

    private void RefreshCostVisual()
    {
        
        upgradeButtonController.RefreshCostVisual();
    }

    private void RefreshVisual()
    {
        RefreshCostVisual();
        RefreshIncomeVisual();
    }

    /// <summary>
    /// Divides the amount per cycle by the cycle time in seconds.
    /// </summary>
    private Cash GetBuildingIncomePerSecond(Cash income, double time)
    {
        return new Cash(income.Value / time);
    }
    
    /// <summary>
    /// The event is static and every card listens to it, so the ID check limits the rebuild to the
    /// matching card.
    /// </summary>
    private void OnStoryNotePopupClose(int buildingID)
    {
        if (this.buildingID == buildingID)
        {
            TryCreateModelTexture();
        }
    }
    
    private void RegisterDelegates()
    {
        CoreEventsUnityImpl.OnTotalIncomesChangedAction += Refresh;
        CoreEventsUnityImpl.OnMultiBuyMultiplierChangedAction += RefreshCostVisual;
        UIStoryNoteInfoPopupVisualController.onStoryNotePopupClose += OnStoryNotePopupClose;
    }

    private void UnregisterDelegates()
    {
        CoreEventsUnityImpl.OnTotalIncomesChangedAction -= Refresh;
        CoreEventsUnityImpl.OnMultiBuyMultiplierChangedAction -= RefreshCostVisual;
        UIStoryNoteInfoPopupVisualController.onStoryNotePopupClose -= OnStoryNotePopupClose;
    }

}
