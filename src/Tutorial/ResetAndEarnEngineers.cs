/*
 * Runs the tutorial step that introduces resetting for engineers. It checks every second until a
 * reset would yield at least the required engineer count, delay seconds have passed and no popup
 * or scroll drag is active. An indicator then leads to the engineers tab button, which unlocks its
 * bookmark. Opening the tab shows a reset description with no target button, whose OK callback
 * completes the step; the step does not perform the reset itself.
 */
using System.Collections;
using I2.Loc;
using IdleCore;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class ResetAndEarnEngineers : TutorialPart
    {
        [SerializeField] private float delay = 5f; 

        /// <summary>
        /// Being an expression-bodied property, the required count is read again on each check of
        /// the wait loop.
        /// </summary>
        private int requiredEngineersCountForTutorialStep => RV.RV.EngineersCountForTutorialStep;

        protected override void StartPart()
        {
            SelbeDor.Milestones.TutorialResetStarted.LogEvent();
            StartCoroutine(WaitForDelay());
        }

        protected override void SkipPart()
        {
            // Skipping still unlocks the engineers bookmark, which BuyBuilding.StartPart locks.
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Engineers, false);
        }

        private IEnumerator WaitForDelay()
        {
            while (IdleCoreManager.Instance.UIReader.GetEngineersCountAfterReset() < requiredEngineersCountForTutorialStep 
                || GetSecondsFromPartStart() < delay
                || data.IsAnyPopupActive()
                || data.IsPointerDownInAnyScroll())
            {
                yield return new WaitForSeconds(1f);
            }

            TurnOnOpenEngineersTabVisuals();
        }

        private void TurnOnOpenEngineersTabVisuals()
        {
            TutorialOverlay.Instance.ActivateTutorialIndicator(Display);
        }

        private void Display()
        {
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Engineers, false);
            data.DisableScrollsInput();
            TutorialOverlay.Instance.ActivateTutorialForButton(data.EngineersButton.gameObject, OnOpenEngineersTabButton, TutorialStory.OpenResetScreen, null);
               
        }

        private void OnOpenEngineersTabButton()
        {
            SelbeDor.Milestones.TutorialResetTabOpened.LogEvent();
            TurnOnResetVisuals();
        }

        private void TurnOnResetVisuals()
        {
            TutorialOverlay.Instance.ActivateTutorialForButton(null, OnOKClick, TutorialStory.ResetDesc, null);
        }

        private void OnOKClick()
        {
            SelbeDor.Milestones.TutorialResetEnded.LogEvent();
            data.EnableScrollsInput();
            OnComplete();
        }
    }
}
