/*
 * Holds the references that screens fill in before the tutorial runs; the fortune wheel screen,
 * for example, stores its spin button in SpinButton. The scroll helpers act only on the scroll
 * inputs that were set, so a screen that never set one is skipped. TutorialController calls
 * EnableScrollsInput after a skip and SetBookmarkLockedState to lock tabs when it resumes part way
 * through.
 */
using System;
using IdleSpaceUI;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// What the screens hand to the tutorial: the buttons it points at, the scrolls it moves and
    /// the tab locks.
    /// </summary>
    public class TutorialData
    {
        /// <summary>
        /// Set by the owner of the tabs. The controller calls it with true for Engineers,
        /// FortuneWheel, Shop and Upgrades.
        /// </summary>
        public Action<BookmarkType, bool> SetBookmarkLockedState;
        public BookmarksPanel BookmarkPanel;

        public BookmarkButton BuildingsButton;
        public BookmarkButton ResearchButton;
        public BookmarkButton FortuneWheelButton;
        public BookmarkButton EngineersButton;
        public BookmarkButton ShopButton;

        public GameObject FirstBuildingButton;
        public GameObject MultiBuyButton;
        public GameObject JumpNowToNextEraButton;
        public UINextEraVisualItem NextEraVisualItem;
        public RectTransform BuildingsBG;
        /// <summary>
        /// Each screen has a scroll rect and a separate input component. The helpers below use only
        /// the input components.
        /// </summary>
        public UIScrollRectDisabledUnityInput buildingsScrollRect;
        public UIScrollRectInput buildingsScrollRectInput;

        public UIUpgradeButtonController FirstResearchButton;
        public RectTransform ResearchBG;
        public UIScrollRectDisabledUnityInput researchScrollRect;
        public UIScrollRectInput researchScrollRectInput;

        public GameObject DailyGiftButton;
        public RectTransform ShopBG;
        public UIScrollRectDisabledUnityInput shopScrollRect;
        public UIScrollRectInput shopScrollRectInput;

        public GameObject SpinButton;

        public UISpeedUpManager SpeedUpManager;
        public GameObject SpeedUpButton;
        public GameObject SpeedUpButtonInPopup;

        /// <summary>
        /// Disabling and enabling go over the same filtered set of inputs, so a screen left unset
        /// is skipped both times.
        /// </summary>
        public void DisableScrollsInput()
        {
            foreach (UIScrollRectInput input in GetScrollInputs())
            {
                input.DisableInput();
            }
        }

        public void EnableScrollsInput()
        {
            foreach (UIScrollRectInput input in GetScrollInputs())
            {
                input.EnableInput();
            }
        }

        /// <summary>
        /// Returns true as soon as one present scroll has a pointer held down. Returns false when
        /// none is held down or none is set.
        /// </summary>
        public bool IsPointerDownInAnyScroll()
        {
            foreach (UIScrollRectInput input in GetScrollInputs())
            {
                if (input.IsPointerDown)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsAnyPopupActive()
        {
            // Reads the shared popup flag, which the popups' hide methods set back to false.
            return PopupManager.Instance.IsAnyPopUpActive;
        }

        public bool IsTabActive(BookmarkType type)
        {
            return BookmarkPanel.Selected == type;
        }

        /// <summary>
        /// The screens that were not handed over are left out.
        /// </summary>
        private UIScrollRectInput[] GetScrollInputs()
        {
            // Builds the array fresh on each call, so inputs set after Init are picked up.
            return Array.FindAll(new[] { buildingsScrollRectInput, researchScrollRectInput, shopScrollRectInput }, x => x != null);
        }
    }
}
