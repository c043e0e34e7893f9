/*
 * Builds and maintains the scrollable list of upgrade cards, and replays an action reminder
 * animation while a card is affordable. Init wires the scroll input and tutorial data, builds the
 * first list and subscribes to cloud loads, which rebuild the list from scratch. Core events drive
 * later updates: a bought upgrade or a world change runs SpawnUpgrades. SpawnUpgrades drops cards
 * that are no longer offered and adds new ones up to the configured count. A world reset flags the
 * next world change to clear every card first, and each frame Update rechecks affordability and
 * restarts the reminder once the configured delay since its last end has passed.
 */
using IdleCore;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Tutorial;
using Sirenix.OdinInspector;

public class UIUpgradesScreenVisualManager : UIRefreshableItem
{
    [SerializeField]
    [Required]
    private Transform waterfall;
    [SerializeField]
    [Required]
    private GameObject upgradePrefab;
    [SerializeField]
    [Required]
    private UIScrollRectDisabledUnityInput scrollRect;
    [SerializeField]
    [Required]
    private UIScrollRectInput scrollRectInput;
    [SerializeField]
    [Required]
    private RotationAnimation actionAnimation;
    [SerializeField]
    [Required]
    private Image bg;
    [SerializeField]
    [Required]
    private Image bgPattern;
    [SerializeField]
    [Required]
    private UIUpgradesScreenHeaderVisualManager headerVisualManager;

    /// <summary>
    /// Cards in display order; RemoveItemAt destroys each entry's parent GameObject along with
    /// removing the entry.
    /// </summary>
    private List<UpgradeVisualItem> currentUpgrades = new List<UpgradeVisualItem>();

    /// <summary>
    /// Recomputed every frame by CheckActionAvailability; true when any listed card's next level is
    /// affordable.
    /// </summary>
    private bool actionAvailable;

    /// <summary>
    /// Set when the reminder animation ends; its default is DateTime.MinValue, so the first
    /// reminder plays as soon as an action becomes available.
    /// </summary>
    private DateTime lastActionAnimationTime;

    /// <summary>
    /// Set by a world reset and consumed by the next world change, which clears every card before
    /// respawning and then resets the flag.
    /// </summary>
    private bool wasResetCalled;

    private TutorialData tutorialData;

    // Wywoływany z zewnątrz
    public void Init(TutorialData tutorialData)
    {
        scrollRectInput.Init("SCROLL_UPGRADES_HORIZONTAL_POSITION", "SCROLL_UPGRADES_VERTICAL_POSITION");
        // Must be assigned before InitScreenListElements, which writes FirstResearchButton into
        // this object.
        this.tutorialData = tutorialData;
        InitScreenListElements();
        this.tutorialData.researchScrollRect = scrollRect;
        this.tutorialData.researchScrollRectInput = scrollRectInput;
        this.tutorialData.ResearchBG = scrollRectInput.GetComponent<RectTransform>();
        // Removing before adding keeps a single subscription even if Init is called more than
        // once.
        PlayerDataCloudBridge.OnCloudLoaded -= OnCloudLoaded;
        PlayerDataCloudBridge.OnCloudLoaded += OnCloudLoaded;
    }

    /// <summary>
    /// After cloud data loads, cards are rebuilt from scratch rather than reconciled.
    /// </summary>
    private void OnCloudLoaded()
    {
        ClearItems();
        InitScreenListElements();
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
        // Each subscription made here is removed in OnDestroy, which also removes the cloud-load
        // handler added in Init.
        CoreEventsUnityImpl.OnUpgradeBoughtAction += OnUpgradeBought;
        actionAnimation.OnAnimationEnd += OnActionAnimationEnd;
        CoreEventsUnityImpl.OnWorldChangedAction += OnWorldChanged;
        CoreEventsUnityImpl.OnWorldResetAction += OnWorldResetAction;
    }

    private void OnDestroy()
    {
        CoreEventsUnityImpl.OnUpgradeBoughtAction -= OnUpgradeBought;
        actionAnimation.OnAnimationEnd -= OnActionAnimationEnd;
        CoreEventsUnityImpl.OnWorldChangedAction -= OnWorldChanged;
        CoreEventsUnityImpl.OnWorldResetAction -= OnWorldResetAction;
        PlayerDataCloudBridge.OnCloudLoaded -= OnCloudLoaded;
    }

    private void Update()
    {
        CheckActionAvailability();
        if(actionAvailable)
        {
            TryDisplayActionReminder();
        }
    }

    private void TryDisplayActionReminder()
    {
        // Example: with a delay of 10 and the last reminder ending 12 seconds ago, 12 > 10 so the
        // animation starts; the time only advances when OnActionAnimationEnd fires.
        if((DateTime.UtcNow - lastActionAnimationTime).TotalSeconds > DBs.CommonSettings.DelayBetweenActionAnimations)
        {
            actionAnimation.StartAnimation(null);
        }
    }

    private void OnUpgradeBought(Upgrade upgrade)
    {
        // A purchase can change which upgrades come next, so the list is reconciled.
        SpawnUpgrades(DBs.CommonSettings.UpgradesListCount);
    }

    private void OnWorldChanged(int id)
    {
        if(wasResetCalled)
        {
            ClearItems();
            wasResetCalled = false;
        }

        SpawnUpgrades(DBs.CommonSettings.UpgradesListCount);
    }

    private void OnWorldResetAction(Cash engineersGained)
    {
        wasResetCalled = true;
    }


    private void InitScreenListElements()
    {
        // The object is shown during spawning and then returned to its former state, so a hidden
        // screen stays hidden.
        var oldActiveState = gameObject.activeSelf;
        if (!oldActiveState) gameObject.SetActive(true);

        SpawnUpgrades(DBs.CommonSettings.UpgradesListCount);
        gameObject.SetActive(oldActiveState);

        // With no cards the tutorial gets null as its first button.
        tutorialData.FirstResearchButton = currentUpgrades.Count > 0 ? currentUpgrades[0].GetBuyButton() : null;
    }

    private void OnActionAnimationEnd()
    {
        lastActionAnimationTime = DateTime.UtcNow;
    }

    /// <summary>
    /// The loop stops at the first card whose next-level cost the current cash covers; with no card
    /// no action is available.
    /// </summary>
    private void CheckActionAvailability()
    {
        var currentCash = IdleCoreManager.Instance.UIReader.GetCurrentCash();
        Cash cost = 0;
        actionAvailable = false;
        foreach(var upgrade in currentUpgrades)
        {
            cost = upgrade.UpgradeInfo.NextLevelCost;
            actionAvailable = currentCash.HasAmount(cost);
            if(actionAvailable)
            {
                return;
            }
        }
    }

    private void SpawnUpgrades(int count)
    {
        // Visual infos come from the current world's database; upgrades are the core's next
        // not-yet-unlocked ones.
        List<UpgradeVisualInfo> upgradesVisualInfo = DBs.UpgradesVisualInfoDB(CachedPlayerData.WorldID).Infos;
        List<Upgrade> upgrades = IdleCoreManager.Instance.UIReader.GetNextNotUnlockedUpgrades();

        // Step one removes cards whose upgrade is no longer offered; i is decremented because
        // RemoveAt shifts the next card into the same index.
        for (int i = 0; i < currentUpgrades.Count; i++)
        {
            if (upgrades.FirstOrDefault(x => x.IsEqual(currentUpgrades[i].UpgradeInfo)) == null)
            {
                RemoveItemAt(i);
                i--;
            }
        }

        // Step two adds cards for offered upgrades not yet shown, skipping any above level 2,
        // until count cards exist.
        for (int i = 0; i < upgrades.Count; i++)
        {
            if (upgrades[i].Level > 2)
            {
                continue;
            }

            if (currentUpgrades.FirstOrDefault(x => x.UpgradeInfo.IsEqual(upgrades[i])) == null)
            {
                // New upgrades beyond count are ignored here and can only be added by a later call
                // after a card has been removed.
                if (currentUpgrades.Count < count)
                {
                    UpgradeVisualInfo info = null;
                    // Building income upgrades map to a per-building info; any other type takes
                    // the list's last entry, which needs a non-empty list.
                    if (upgrades[i].Type == UpgradeType.BuildingIncomeUpgrade)
                    {
                        // Example: with count 5, an upgrade targeting 7 uses the non-ALL info
                        // whose TargetID is 2.
                        info = upgradesVisualInfo.Find(x => x.Name != "ALL" && x.TargetID == upgrades[i].TargetID % count);
                    }
                    else
                    {
                        //Zawsze pobieramy wartości dotyczące "ALL"
                        info = upgradesVisualInfo[upgradesVisualInfo.Count - 1];
                    }
                    // Without a matching info no card is made, and the upgrade is only logged.
                    if (info != null)
                    {
                        var newUpgrade = Instantiate(upgradePrefab, waterfall);
                        newUpgrade.GetComponent<RatioRectSize>().ForceRefresh();
                        // includeInactive is true, so the card component is found even on an
                        // inactive child.
                        UpgradeVisualItem newUpgradeVisualItem = newUpgrade.GetComponentInChildren<UpgradeVisualItem>(true);
                        // Forces a unit local scale under waterfall regardless of the prefab's own
                        // scale.
                        newUpgrade.transform.localScale = Vector3.one;
                        currentUpgrades.Add(newUpgradeVisualItem);
                        newUpgradeVisualItem.Init(info.Name, upgrades[i]);
                    }
                    else
                    {
                        Debug.Log("No Info for upgrade: " + upgrades[i].TargetID + " " + upgrades[i].Type);
                    }
                }
            }
        }
    }

    private void RemoveItemAt(int i)
    {
        // Destroys the card's parent object, then drops the entry, shifting later cards down one
        // index.
        Destroy(currentUpgrades[i].transform.parent.gameObject);
        currentUpgrades.RemoveAt(i);
    }

    private void ClearItems()
    {
        // Removes index 0 repeatedly until the list is empty.
        while (currentUpgrades.Count > 0)
        {
            RemoveItemAt(0);
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // ScreenElementsController is told when this screen is shown or hidden; the call is
        // skipped if no instance exists.
        if(ScreenElementsController.Instance != null)
        {
            ScreenElementsController.Instance.SetUpgradesActive(true);
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        if(ScreenElementsController.Instance != null)
        {
            ScreenElementsController.Instance.SetUpgradesActive(false);
        }
    }
}
