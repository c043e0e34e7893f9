/*
 * Manages the tabs. Init collects every BookmarkButton and BookmarkScreen child, inactive ones
 * included, into dictionaries keyed by type. It then gives TutorialData the buttons and the lock
 * setter, and opens the tab saved in DeviceData. ToggleBookmark switches off the previous tab's
 * button and screen, switches on the new ones and saves the choice. A world reset returns to the
 * default tab. Init must run before ToggleBookmark or SetBookmarkLockedState, since the
 * dictionaries are created there.
 */
namespace IdleSpaceUI
{
    using System.Collections.Generic;
    using IdleCore;
    using UnityEngine;
    using Sirenix.OdinInspector;

    public class BookmarksPanel : MonoBehaviour
    {
        public struct BookmarkLockedState
        {
            public BookmarkType bookmark;
            public bool isLocked;
        }

        private Dictionary<BookmarkType, BookmarkButton> buttons;
        private Dictionary<BookmarkType, BookmarkScreen> screens;

        /// <summary>
        /// The first ToggleBookmark switches this tab off before switching on the saved one.
        /// </summary>
        private BookmarkType selected = BookmarkType.Buildings;

        public BookmarkType Selected => selected;

        [Required] [SerializeField]
        private GameObject buttonsHolder;

        [Required] [SerializeField]
        private GameObject screensHolder;

        public void ToggleBookmark(BookmarkType toToggle)
        {
            CheckFirstTimeSelect(toToggle);
            SelectBookmark(toToggle);
            DeviceData.CurrentBookmark = toToggle;
            // Rebuilds the canvases so the newly active screen is laid out in the same frame.
            Canvas.ForceUpdateCanvases();
        }

        public void Init(Tutorial.TutorialData tutorialData)
        {
            buttons = new Dictionary<BookmarkType, BookmarkButton>();
            screens = new Dictionary<BookmarkType, BookmarkScreen>();

            InitScreensAndButtons();

            tutorialData.SetBookmarkLockedState = SetBookmarkLockedState;
            // Throws KeyNotFoundException if any of these five types has no button.
            tutorialData.ResearchButton = buttons[BookmarkType.Upgrades];
            tutorialData.FortuneWheelButton = buttons[BookmarkType.FortuneWheel];
            tutorialData.BuildingsButton = buttons[BookmarkType.Buildings];
            tutorialData.EngineersButton = buttons[BookmarkType.Engineers];
            tutorialData.ShopButton = buttons[BookmarkType.Shop];
            tutorialData.BookmarkPanel = this;

            ToggleBookmark(DeviceData.CurrentBookmark);
        }

        public void SetBookmarkLockedState(BookmarkType bookmark, bool isLocked)
        {
            // Throws KeyNotFoundException for a type that has no button.
            buttons[bookmark].SetLockedState(isLocked);
        }

        void Awake()
        {
            CoreEventsUnityImpl.OnWorldResetAction += OnWorldReset;
        }

        private void OnDestroy()
        {
            CoreEventsUnityImpl.OnWorldResetAction -= OnWorldReset;
        }

        private void SelectBookmark(BookmarkType toSelect)
        {
            // The old tab is switched off first. If toSelect equals selected, it is switched off
            // and then on again.
            SetBookmarkActive(selected, false);
            SetBookmarkActive(toSelect, true);
            selected = toSelect;
        }

        private void CheckFirstTimeSelect(BookmarkType toSelect)
        {
            switch (toSelect)
            {
            }
        }

        /// <summary>
        /// A type with no button or no screen is skipped for that part.
        /// </summary>
        private void SetBookmarkActive(BookmarkType type, bool value)
        {
            if (buttons.ContainsKey(type))
            {
                buttons[type].SetPressed(value);
            }

            if (screens.ContainsKey(type))
            {
                screens[type].SetPressed(value);
            }
        }

        private void InitScreensAndButtons()
        {
            BookmarkButton[] buttons = buttonsHolder.GetComponentsInChildren<BookmarkButton>(true);
            BookmarkScreen[] screens = screensHolder.GetComponentsInChildren<BookmarkScreen>(true);

            foreach (BookmarkScreen screen in screens)
            {
                // Add throws ArgumentException if two screens share a type.
                this.screens.Add(screen.BookmarkType, screen);
                screen.Init(this);
                // The buttons are not in the dictionary yet, so this hides only the screen.
                SetBookmarkActive(screen.BookmarkType, false);
            }

            foreach (BookmarkButton button in buttons)
            {
                InitButton(button);
                this.buttons.Add(button.BookmarkType, button);
            }
        }

        private void InitButton(BookmarkButton button)
        {
            // The base Init stores the panel. The parameterless Init records the icon positions.
            button.Init(this);
            button.Init();
        }

        private void OnWorldReset(Cash engineersGained)
        {
            ToggleBookmark(DBs.CommonSettings.DefaultBookmark);
        }
        
        
    }
}
