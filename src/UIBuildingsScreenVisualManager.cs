/*
 * Builds and manages the scrolling list of building cards for the player's current world.
 * InitScreenListElements spawns one card for each entry of that world's visual info DB, then a
 * next-world button unless this is the last world, and records each element in screenElems in that
 * order. As the list scrolls, elements outside the viewport have their first child hidden and
 * their matching planes switched off in ScreenElementsController. Core events rebuild the list on
 * a world change, scroll to the top on a reset and pass purchases and upgrades to the matching
 * card. Update plays a reminder animation while some upgrade is affordable.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using IdleCore;

public class UIBuildingsScreenVisualManager : UIRefreshableItem
{
    [Required, SerializeField] private Transform             waterfall;
    [Required, SerializeField] private GameObject            buildingPrefab;
    [Required, SerializeField] private UIScrollRectDisabledUnityInput scrollRect;
    [Required, SerializeField] private UIScrollRectInput     scrollRectInput;
    [Required, SerializeField] private GameObject            nextWorldButtonPrefab;
    [Required, SerializeField] private UIBuildingsScreenHeaderVisualManager headerVisualManager;
    [Required, SerializeField] private RotationAnimation     actionAnimation;
    [Required, SerializeField] private Image                 bg;
    [SerializeField, Required] private Image                 bgPattern;
    [SerializeField, Required] private CanvasScaler canvasScaler;

    private bool              actionAvailable;
    /// <summary>
    /// Starts at DateTime's default minimum value, so the first reminder can start at once; only
    /// the end of an animation updates it.
    /// </summary>
    private DateTime          lastActionAnimationTime;
    private UINextEraVisualItem nextEraElement;
    private bool              wasReset;
    private Tutorial.TutorialData tutorialData;

    /// <summary>
    /// Set after a cloud load so that the next visibility pass is skipped once; that pass clears
    /// the flag.
    /// </summary>
    private bool doNotDeactivateAnyItem;

    /// <summary>
    /// Buildings are added first in spawn order, so a building's index in screenElems equals its
    /// index in buildings, and that index is what ScreenElementsController receives.
    /// </summary>
    private readonly List<GameObject> screenElems = new List<GameObject>();
    private readonly List<BuildingVisualItem> buildings = new List<BuildingVisualItem>();

    /// <summary>
    /// The list is spawned before the tutorial data is filled in, because FirstBuildingButton reads
    /// buildings[0]; the world's building DB must therefore list at least one building.
    /// </summary>
    public void Init(Tutorial.TutorialData tutorialData)
    {
        this.tutorialData = tutorialData;
        scrollRectInput.Init("SCROLL_BUILDING_HORIZONTAL_POSITION", "SCROLL_BUILDING_VERTICAL_POSITION");
        TryDeactivateScreenElements(Vector2.zero);
        InitScreenListElements();
        tutorialData.FirstBuildingButton = buildings[0].GetBuyButton();
        tutorialData.buildingsScrollRect = scrollRect;
        tutorialData.buildingsScrollRectInput = scrollRectInput;
        tutorialData.BuildingsBG = scrollRectInput.GetComponent<RectTransform>();
        headerVisualManager.Init(tutorialData);

        // Removing before adding keeps a single subscription if Init is called again.
        PlayerDataCloudBridge.OnCloudLoaded -= OnCloudLoaded;
        PlayerDataCloudBridge.OnCloudLoaded += OnCloudLoaded;
    }

    private void OnCloudLoaded()
    {
        // Rebuilds from the world ID in cached player data; the flag then makes the next scroll
        // callback leave every element as it is.
        InitScreenListElements();
        doNotDeactivateAnyItem = true;
    }

    public override void InitialSetup()
    {
    }

    public override void RefreshTheme(UITheme theme)
    {
        bg.color = theme.ScreenPanelBg;
        bgPattern.sprite = theme.StandardBannerPattern;
    }

    private void Awake()
    {
        RegisterDelegates();
    }

    private void OnDestroy()
    {
        UnregisterDelegates();
    }

    private void Update()
    {
        TryDisplayActionReminder();
    }

    /// <summary>
    /// Takes a Vector2 to match the scroll rect's onValueChanged signature; visibility is
    /// recomputed from the rect transforms.
    /// </summary>
    private void TryDeactivateScreenElements(Vector2 pos)
    {
        if (doNotDeactivateAnyItem)
        {
            doNotDeactivateAnyItem = false;
            return;
        }
        
        var viewport = scrollRect.GetComponent<RectTransform>();
        
        for (var i = 0; i < screenElems.Count; i++)
        {
            var target = screenElems[i].GetComponent<RectTransform>();
            var isVisible = IsVisibleInViewport(target, viewport);
            // The true argument also searches inactive children, so an element whose content was
            // hidden by an earlier pass is still found to hold a building.
            var hasBuilding = screenElems[i].GetComponentInChildren<BuildingVisualItem>(true) != null;

            // The element itself stays active; only its first child follows visibility.
            screenElems[i].transform.GetChild(0).gameObject.SetActive(isVisible);

            if (hasBuilding && ScreenElementsController.Instance != null)
            {
                ScreenElementsController.Instance.SetActivePlane(i, isVisible);
            }
        }
    }

    /// <summary>
    /// Compares vertical extents only, in world units: heights are scaled by the canvas scaler's
    /// lossy y scale and positions are treated as rect centres. Example: a target height of 200 and
    /// a viewport height of 1000 at scale 0.5 give half-heights of 50 and 250. With the viewport at
    /// y 500 its top edge is 750, so a target at y 820 (bottom 770) is hidden and one at y 790
    /// (bottom 740) counts as visible.
    /// </summary>
    private bool IsVisibleInViewport(RectTransform target, RectTransform viewport)
    {
        var targetHalfHeight = (target.rect.height * canvasScaler.transform.lossyScale.y) / 2f;
        var viewportHalfHeight = (viewport.rect.height * canvasScaler.transform.lossyScale.y) / 2f;
        if (target.position.y - targetHalfHeight > viewport.position.y + viewportHalfHeight)
        {
            // Above the top edge.
            return false;
        }

        if (target.position.y + targetHalfHeight < viewport.position.y - viewportHalfHeight)
        {
            // Below the low edge.
            return false;
        }

        return true;
    }

    private void OnWorldChanged(int worldID)
    {
        InitScreenListElements();

        // Rebuilds the layout immediately so the new elements have their final positions before
        // the visibility pass below.
        LayoutRebuilder.ForceRebuildLayoutImmediate(waterfall.GetComponent<RectTransform>());

        // A normalized position of 1 is the top of a vertical scroll rect.
        scrollRect.verticalNormalizedPosition = 1;
        TryDeactivateScreenElements(new Vector2(0, 1));
        wasReset = false;
    }

    private void OnReset(Cash engineersGained)
    {
        wasReset = true;
        // Returns the list to the top through the input component, using the same 1-is-top
        // position.
        scrollRectInput.SetScrollNormalizedPosition(1);
    }

    /// <summary>
    /// Clears first so the lists hold only the current world's elements. Cards follow the DB order
    /// and the next-world button, when one is spawned, comes last.
    /// </summary>
    private void InitScreenListElements()
    {
        ClearListBeforeSpawning();

        var buildingVisualInfos = DBs.BuildingsVisualInfoDB(CachedPlayerData.WorldID).Infos;

        foreach (var visualInfo in buildingVisualInfos)
        {
            var building = Instantiate(buildingPrefab, waterfall);
            building.GetComponent<RatioRectSize>().ForceRefresh();
            // The scale is reset to one after parenting under the waterfall.
            building.transform.localScale = Vector3.one;
            screenElems.Add(building);
            var visualItem = building.GetComponentInChildren<BuildingVisualItem>();
            visualItem.Init(visualInfo);
            buildings.Add(visualItem);
        }

        TrySpawnNextWorldButton();

        tutorialData.FirstBuildingButton = buildings[0].GetBuyButton();
    }

    private void TrySpawnNextWorldButton()
    {
        // Skipped in the last world, so there the list holds only building cards.
        if (CachedPlayerData.WorldID != DBs.CommonSettings.LastWorldID)
        {
            var nextWorldButton = Instantiate(nextWorldButtonPrefab, waterfall);
            nextWorldButton.transform.localScale = Vector3.one;
            screenElems.Add(nextWorldButton);
            
            var visualItem = nextWorldButton.GetComponentInChildren<UINextEraVisualItem>();
            visualItem.Init(tutorialData);
            nextEraElement = visualItem;
        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the old elements leave the layout at once;
    /// the lists are cleared at once too, so the new elements are indexed from zero.
    /// </summary>
    private void ClearListBeforeSpawning()
    {
        foreach (var screenElem in screenElems)
        {
            screenElem.transform.SetParent(null);
            Destroy(screenElem);
        }

        screenElems.Clear();
        buildings.Clear();
    }

    private void TryDisplayActionReminder()
    {
        // An action is available while cash covers the upgrade of any building card.
        var currentCash = IdleCoreManager.Instance.UIReader.GetCurrentCash();
        // Asks for each card's upgrade cost at the current multi-buy multiplier, re-evaluated
        // every frame against the current cash.
        actionAvailable = buildings.Exists(x => currentCash.HasAmount(IdleCoreManager.Instance.UIReader
            .GetBuildingUpgradeCost(x.BuildingID, StoredDataHelper.Buildings.GetCurrentMultiBuyMultiplier())));
        if (actionAvailable)
        {
            // While an action is available and the delay has passed, StartAnimation is called on
            // every frame until OnActionAnimationEnd records a new time. Example: with a 10 second
            // delay and the last animation ending at time t, it can start again once more than t
            // plus 10 seconds has passed.
            if ((DateTime.UtcNow - lastActionAnimationTime).TotalSeconds >
                DBs.CommonSettings.DelayBetweenActionAnimations)
            {
                actionAnimation.StartAnimation(null);
            }
        }
    }

    private void OnBuildingBought(int buildingID)
    {
        // Only the first card with the ID is notified, and the rate-us check runs only when a card
        // matched.
        for (int i = 0; i < buildings.Count; i++)
        {
            var building = buildings[i];
            if (building.BuildingID == buildingID)
            {
                building.OnBought();
                TryDisplayRateUsPopup();
                break;
            }
        }
    }

    private void TryDisplayRateUsPopup()
    {
        // The popup manager is asked only while the device data flag allows a rate-us popup.
        if (DeviceData.ShouldDisplayRateUsPopUp)
        {
            PopupManager.Instance.TryDisplayRateUsPopup();
        }
    }

    private void OnBuildingUpgraded(int buildingID)
    {
        for (int i = 0; i < buildings.Count; i++)
        {
            var building = buildings[i];
            if (building.BuildingID == buildingID)
            {
                building.OnUpgraded();
                break;
            }
        }
    }

    private void OnActionAnimationEnd()
    {
        lastActionAnimationTime = DateTime.UtcNow;
    }

    /// <summary>
    /// Paired with UnregisterDelegates in OnDestroy; OnCloudLoaded is subscribed in Init instead,
    /// but it is removed there together with the rest.
    /// </summary>
    private void RegisterDelegates()
    {
        CoreEventsUnityImpl.OnBuildingBoughtAction += OnBuildingBought;
        CoreEventsUnityImpl.OnBuildingUpgradedAction += OnBuildingUpgraded;
        actionAnimation.OnAnimationEnd += OnActionAnimationEnd;
        scrollRect.onValueChanged.AddListener(TryDeactivateScreenElements);
        CoreEventsUnityImpl.OnWorldChangedAction += OnWorldChanged;
        CoreEventsUnityImpl.OnWorldResetAction += OnReset;
    }

    private void UnregisterDelegates()
    {
        CoreEventsUnityImpl.OnBuildingBoughtAction -= OnBuildingBought;
        CoreEventsUnityImpl.OnBuildingUpgradedAction -= OnBuildingUpgraded;
        actionAnimation.OnAnimationEnd -= OnActionAnimationEnd;
        scrollRect.onValueChanged.RemoveListener(TryDeactivateScreenElements);
        CoreEventsUnityImpl.OnWorldChangedAction -= OnWorldChanged;
        CoreEventsUnityImpl.OnWorldResetAction -= OnReset;
        PlayerDataCloudBridge.OnCloudLoaded -= OnCloudLoaded;
    }

    /// <summary>
    /// The planes are switched on and off together with the screen; the null checks let the screen
    /// run when no ScreenElementsController instance exists.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        if (ScreenElementsController.Instance != null)
        {
            ScreenElementsController.Instance.SetPlanesActive(true);
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (ScreenElementsController.Instance != null)
        {
            ScreenElementsController.Instance.SetPlanesActive(false);
        }
    }
}
