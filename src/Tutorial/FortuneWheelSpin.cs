/*
 * Runs the tutorial step for the fortune wheel. Once delay seconds pass with no popup or scroll
 * drag, checked every second, an indicator appears. Tapping it unlocks the fortune wheel bookmark
 * and highlights its tab button. Opening the tab moves the highlight to the spin button, and the
 * spin click restores scrolling and completes the step.
 */
using System.Collections;
using UnityEngine;
using I2.Loc;
using TMPro;
using UnityEngine.UI;

namespace Tutorial
{
    public class FortuneWheelSpin : TutorialPart
    {
        [SerializeField] private float delay = 5f;

        protected override void StartPart()
        {
            SelbeDor.Milestones.TutorialFortuneWheelStarted.LogEvent();
            StartCoroutine(WaitForDelay());
        }

        protected override void SkipPart()
        {
            // Skipping still unlocks the fortune wheel bookmark, which BuyBuilding.StartPart
            // locks.
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.FortuneWheel, false);
        }

        private IEnumerator WaitForDelay()
        {               
            while (GetSecondsFromPartStart() < delay
                || data.IsAnyPopupActive()
                || data.IsPointerDownInAnyScroll())
            {
                yield return new WaitForSeconds(1f);
            }

            TurnOnOpenFortuneWheelTabVisuals();
        }

        private void TurnOnOpenFortuneWheelTabVisuals()
        {
            TutorialOverlay.Instance.ActivateTutorialIndicator(Display);
        }

        private void Display()
        {
            // Scrolling stays disabled through both highlights and is turned back on only in
            // OnSpinButtonClick.
            data.DisableScrollsInput();
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.FortuneWheel, false);
            TutorialOverlay.Instance.ActivateTutorialForButton(data.FortuneWheelButton.gameObject, OnOpenFortuneWheelButton, TutorialStory.OpenFortuneWheelTab, null);
            
        }

        private void OnOpenFortuneWheelButton()
        {
            SelbeDor.Milestones.TutorialFortuneWheelTabOpened.LogEvent();
            TurnOnSpinTutorialVisuals();
        }

        private void TurnOnSpinTutorialVisuals()
        {
            TutorialOverlay.Instance.ActivateTutorialForButton(data.SpinButton, OnSpinButtonClick, TutorialStory.SpinFortuneWheel, null);
        }
        
        private void OnSpinButtonClick()
        {
            SelbeDor.Milestones.TutorialFortuneWheelEnded.LogEvent();
            data.EnableScrollsInput();
            OnComplete();
        }
    }
}
