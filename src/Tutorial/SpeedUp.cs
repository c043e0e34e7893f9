/*
 * Runs the tutorial step for the speed-up feature. After delay seconds with the buildings tab
 * showing and no popup or scroll drag, checked every second, an indicator appears. Tapping it
 * disables scrolling, sends the player to the buildings tab if it was left meanwhile, then shows
 * the speed-up icon in tutorial mode and highlights it. Opening the popup moves the highlight to
 * the popup's speed-up button.
 */
using System.Collections;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class SpeedUp : TutorialPart
    {
        /// <summary>
        /// Static, so other code can read it without a reference to this component; it starts false
        /// and this class sets it to true on skip or on finishing.
        /// </summary>
        public static bool IsCompleted { get; private set; } = false;

        [SerializeField] private float delay = 10f;

        protected override void StartPart()
        {
            SelbeDor.Milestones.TutorialSpeedupStarted.LogEvent();
            StartCoroutine(WaitForDelay());
        }

        protected override void SkipPart()
        {
            IsCompleted = true;
        }

        private IEnumerator WaitForDelay()
        {
            while(!data.IsTabActive(IdleSpaceUI.BookmarkType.Buildings) 
                || GetSecondsFromPartStart() < delay
                || data.IsAnyPopupActive()
                || data.IsPointerDownInAnyScroll())
            {
                yield return new WaitForSeconds(1f);
            }

            TurnOnVisuals();
        }

        private void TurnOnVisuals()
        {
            TutorialOverlay.Instance.ActivateTutorialIndicator(TryDisplay);
        }

        private void TryDisplay()
        {
            data.DisableScrollsInput();
            // The tab is checked again because the player may switch tabs between the indicator
            // appearing and being tapped.
            if (!data.IsTabActive(IdleSpaceUI.BookmarkType.Buildings))
            {
                TutorialOverlay.Instance.ActivateTutorialForButton(data.BuildingsButton.gameObject, DisplayClickOnSpeedUpIcon, TutorialStory.OpenBuildings, null);
            }
            else
            {
                DisplayClickOnSpeedUpIcon();
            }
        }
        private void DisplayClickOnSpeedUpIcon()
        {
            data.SpeedUpManager.ShowFromTutorial();
            data.SpeedUpManager.TurnOnTutorialMode();
            TutorialOverlay.Instance.ActivateTutorialForButton(data.SpeedUpButton, OnSpeedUpPopupOpened, TutorialStory.OpenSpeedUpPopup, null);
        }

        private void OnSpeedUpPopupOpened()
        {
            SelbeDor.Milestones.TutorialSpeedupPopupOpened.LogEvent();
            TutorialOverlay.Instance.ActivateTutorialForButton(data.SpeedUpButtonInPopup, OnEnd, TutorialStory.UseSpeedUp, null);
        }

        private void OnEnd()
        {
            SelbeDor.Milestones.TutorialSpeedupEnded.LogEvent();
            data.SpeedUpManager.TurnOffTutorialMode();
            data.EnableScrollsInput();
            IsCompleted = true;
            OnComplete();
        }
    }
}
