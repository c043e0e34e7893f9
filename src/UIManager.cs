using System.Collections.Generic;
using IdleCore;
using IdleSpaceUI;
using Sirenix.OdinInspector;
using Tutorial;
using UnityEngine;

/// <summary>
/// Starts the game scene's UI and themes every registered UIRefreshableItem with the current
/// world's UITheme.
/// </summary>
public class UIManager : MonoBehaviour, RefreshableItemsManager
{
    [SerializeField, Required] private PopupManager popupManager;
    [SerializeField, Required] private UIScreensManager screensManager;
    [SerializeField, Required] private BookmarksPanel bookmarksPanel;
    [SerializeField, Required] private UISpeedUpManager speedUpManager;
    [SerializeField, Required] private UIResetOfferPopupManager resetOfferPopupManager;
    [SerializeField, Required] private UIWithdrawConsentPopupManager withdrawConsentPopupManager;
    [SerializeField, Required] private TutorialController tutorialController;
    [SerializeField, Required] private WelcomePopUpItem welcomePopup;

    /// <summary>
    /// Set in Awake, before any item's Start, so every item can register. Items that register
    /// before Start has initialised the UI are set up and themed at the end of Start.
    /// </summary>
    public static RefreshableItemsManager RefreshableItemsManager { get; private set; }

    private readonly List<UIRefreshableItem> items = new List<UIRefreshableItem>();
    private readonly HashSet<UIRefreshableItem> setUpItems = new HashSet<UIRefreshableItem>();

    private bool initialized;

    public void RegisterRefreshableItem(UIRefreshableItem item)
    {
        if (!items.Contains(item))
        {
            items.Add(item);
        }

        if (initialized)
        {
            RefreshItem(item, GetCurrentTheme());
        }
    }

    public void UnregisterRefreshableItem(UIRefreshableItem item)
    {
        items.Remove(item);
    }

    private void Awake()
    {
        RefreshableItemsManager = this;
    }

    /// <summary>
    /// Runs after every Awake of the scene, so the core and the singletons exist. The popups come
    /// first: the screens may open a story popup while they build their cards.
    /// </summary>
    private void Start()
    {
        popupManager.Init();
        resetOfferPopupManager.Init();
        withdrawConsentPopupManager.Init();

        var tutorialData = new TutorialData();
        screensManager.Init(tutorialData);
        bookmarksPanel.Init(tutorialData);
        speedUpManager.Init();

        tutorialData.SpeedUpManager = speedUpManager;
        tutorialData.SpeedUpButton = speedUpManager.GetObjectForTutorial();
        tutorialData.SpeedUpButtonInPopup = speedUpManager.GetClaimForFreeButton();
        tutorialController.Init(tutorialData);

        CoreEventsUnityImpl.OnWorldChangedAction += OnWorldChanged;
        CoreEventsUnityImpl.OnWorldResetAction += OnWorldReset;
        CoreEventsUnityImpl.OnUIRefreshAction += RefreshAllItems;

        initialized = true;
        RefreshAllItems();

        TryDisplayStartPopups();
    }

    private void Update()
    {
        TryDisplayStartPopups();
    }

    private void OnDestroy()
    {
        CoreEventsUnityImpl.OnWorldChangedAction -= OnWorldChanged;
        CoreEventsUnityImpl.OnWorldResetAction -= OnWorldReset;
        CoreEventsUnityImpl.OnUIRefreshAction -= RefreshAllItems;

        if (ReferenceEquals(RefreshableItemsManager, this))
        {
            RefreshableItemsManager = null;
        }
    }

    /// <summary>
    /// The EULA popup comes back until it is accepted; the welcome popup waits for it and for any
    /// other popup to close.
    /// </summary>
    private void TryDisplayStartPopups()
    {
        if (!DeviceData.IsGDPRAccepted)
        {
            PopupManager.Instance.TryDisplayEulaPopup();
        }
        else if (DeviceData.WelcomePopup && !PopupManager.Instance.IsAnyPopUpActive)
        {
            welcomePopup.gameObject.SetActive(true);
            welcomePopup.Refresh(DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID]);
            // The popup's own begin button clears the flag.
            PopupManager.Instance.IsAnyPopUpActive = true;
        }
    }

    private void OnWorldChanged(int worldID)
    {
        RefreshAllItems();
    }

    private void OnWorldReset(Cash engineersGained)
    {
        RefreshAllItems();
    }

    /// <summary>
    /// Works on a copy, because a theme change may enable or disable items, which registers or
    /// unregisters them. Destroyed items are dropped.
    /// </summary>
    private void RefreshAllItems()
    {
        items.RemoveAll(x => x == null);
        setUpItems.RemoveWhere(x => x == null);

        UITheme theme = GetCurrentTheme();
        foreach (var item in items.ToArray())
        {
            RefreshItem(item, theme);
        }
    }

    private void RefreshItem(UIRefreshableItem item, UITheme theme)
    {
        if (setUpItems.Add(item))
        {
            item.InitialSetup();
        }

        item.RefreshThemeMain(theme);
    }

    private UITheme GetCurrentTheme()
    {
        return DBs.UIThemeDB.Themes.Find(x => x.WorldID == CachedPlayerData.WorldID);
    }
}
