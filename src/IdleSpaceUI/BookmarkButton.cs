/*
 * A tab button in the bookmarks bar. Update picks its look every frame. A locked button shows the
 * normal background and is not interactable. A held-down button shows pressed. Otherwise the
 * button follows whether the panel's Selected matches its own type. The pressed look swaps
 * backgrounds and lowers the icon by iconOffset. isAlreadyPressed stops the swap from repeating,
 * and forceRefresh, which SetLockedState sets and Update clears, makes it apply again. Init must
 * run first, because it records the icon's two Y positions.
 */
using UnityEngine.UI;
using Sirenix.OdinInspector;

namespace IdleSpaceUI
{
    using UnityEngine;

    public class BookmarkButton : BookmarkTypeDependent
    {
        [SerializeField] [Required]
        private Image normalBG;

        [SerializeField] [Required] private GameObject pressedBG;

        [SerializeField] [Required] private GameObject onButtonObject;

        [SerializeField] private float iconOffset = 10f;

        [SerializeField] [Required] private ButtonWithPressedState button;
        [SerializeField] [Required] private UIMenuButtonVisualItem visualItem;

        private bool isAlreadyPressed;
        private float iconPressedPosY;

        private float iconReleasedPosY;

        private bool isLocked;
        private bool forceRefresh;

        /// <summary>
        /// Call this while the icon is at rest. Example: y 40 and offset 10 give released 40 and
        /// pressed 30.
        /// </summary>
        public void Init()
        {
            iconReleasedPosY = onButtonObject.transform.localPosition.y;
            iconPressedPosY = onButtonObject.transform.localPosition.y - iconOffset;
        }

        public override void SetPressed(bool isPressed)
        {
            if (isPressed)
            {
                ButtonPressAction();
            }
            else
            {
                ButtonReleaseAction();
            }
        }

        /// <summary>
        /// Tapping the current tab does nothing. Any other tab is opened through the panel.
        /// </summary>
        public void OnButtonClicked()
        {
            if (DeviceData.CurrentBookmark != bookmarkType)
            {
                panel.ToggleBookmark(bookmarkType);
            }

        }

        /// <summary>
        /// The next Update then reapplies the visuals, even when isAlreadyPressed already matches.
        /// </summary>
        public void SetLockedState(bool isLocked)
        {
            this.isLocked = isLocked;
            forceRefresh = true;
        }

        /// <summary>
        /// Checks in priority order: lock, then held press, then the panel's selection.
        /// </summary>
        private void Update()
        {
            if (isLocked)
            {
                LockedButtonAction();
                button.interactable = false;
            }
            else if (button.Pressed)
            {
                button.interactable = true;
                ButtonPressAction();
            }
            else if (panel != null)
            {
                if (panel.Selected != bookmarkType)
                {
                    button.interactable = true;
                    ButtonReleaseAction();
                }
                else if (forceRefresh)
                {
                    // The selected tab gets its pressed look back, and can be tapped, once it is unlocked.
                    button.interactable = true;
                    ButtonPressAction();
                }
            }

            // Cleared after one frame, so a forced refresh happens only once.
            forceRefresh = false;

        }

        private void SetButtonBackgroundActive(bool isNormalActive)
        {
            normalBG.gameObject.SetActive(isNormalActive);
            pressedBG.SetActive(!isNormalActive);
            visualItem.RefreshIconBg(isNormalActive,isLocked);
        }

        private void LockedButtonAction()
        {
            normalBG.gameObject.SetActive(true);
            pressedBG.SetActive(false);
            visualItem.RefreshIconBg(true,true);

            // isAlreadyPressed is left set, so after unlocking, forceRefresh is what makes the
            // press or release visuals apply again.
            if (isAlreadyPressed && onButtonObject != null)
            {
                onButtonObject.transform.localPosition = onButtonObject.transform.localPosition.ChangeY(iconReleasedPosY);
            }
        }
        
        private void ButtonPressAction()
        {
            if (!isAlreadyPressed || forceRefresh)
            {
                isAlreadyPressed = true;
                SetButtonBackgroundActive(false);

                if (onButtonObject != null)
                {
                    onButtonObject.transform.localPosition = onButtonObject.transform.localPosition.ChangeY(iconPressedPosY);
                }
            }

        }

        private void ButtonReleaseAction()
        {
            if (isAlreadyPressed || forceRefresh)
            {
                isAlreadyPressed = false;
                // A non-interactable button only clears the flag and keeps its current look.
                if (button.interactable)
                {
                    SetButtonBackgroundActive(true);

                    if (onButtonObject != null)
                    {
                        onButtonObject.transform.localPosition = onButtonObject.transform.localPosition.ChangeY(iconReleasedPosY);
                    }
                }
            }
        }
    }
}
