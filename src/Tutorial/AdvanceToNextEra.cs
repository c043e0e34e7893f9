/*
 * Drives the tutorial step that leads the player to jump to the next era. A per-frame wait holds
 * off until the player can afford the first world's ad-based unlock cost, the buildings tab is
 * showing and no popup or scroll drag is active. Then an indicator appears, and a watcher
 * coroutine ends the step early if the world changes without the tutorial. Tapping the indicator
 * cancels the watcher, guides the player to the buildings tab if needed, and highlights the jump
 * button with the era item switched to its free jump mode.
 */
using System.Collections;
using IdleCore;
using UnityEngine;
using static IdleCore.Cash;

namespace Tutorial
{
    public class AdvanceToNextEra : TutorialPart
    {
        private Coroutine waitForClickCor;

        protected override void StartPart()
        {
            SelbeDor.Milestones.TutorialAdvanceStarted.LogEvent();
            StartCoroutine(WaitForDelay());
        }

        protected override void SkipPart() { }

        private IEnumerator WaitForDelay()
        {
            Cash cost = DBs.CommonWorldSettings.WorldSettings[0].NextWorldUnlockCostWithAd;

            while (!IdleCoreManager.Instance.UIReader.GetCurrentCash().HasAmount(cost) 
                || !data.IsTabActive(IdleSpaceUI.BookmarkType.Buildings) 
                || data.IsAnyPopupActive()
                || data.IsPointerDownInAnyScroll())
            {
                yield return null;
            }

            TurnOnVisuals();
        }

        private void TurnOnVisuals()
        {
            waitForClickCor = StartCoroutine(WaitForClick());
            TutorialOverlay.Instance.ActivateTutorialIndicator(TryDisplay);
        }

        private IEnumerator WaitForClick()
        {
            while (true)
            {
                yield return null;
                // WorldID above 0 means the player has already left the first world, so the step
                // finishes without the highlight.
                if(CachedPlayerData.WorldID > 0)
                {
                    End();
                    break;
                }
            }
        }

        private void TryDisplay()
        {
            // Stopping the watcher here keeps End from running a second time once the highlighted
            // button path takes over.
            if(waitForClickCor != null)
            {
                StopCoroutine(waitForClickCor);
                waitForClickCor = null;
            }

            data.DisableScrollsInput();
            if (!data.IsTabActive(IdleSpaceUI.BookmarkType.Buildings))
            {
                TutorialOverlay.Instance.ActivateTutorialForButton(data.BuildingsButton.gameObject, Display, TutorialStory.OpenBuildings, null);
            }
            else
            {
                Display();
            }
        }

        private void Display()
        {
            TutorialOverlay.Instance.ActivateTutorialForButton(data.JumpNowToNextEraButton, OnAdvanceToNextEraClicked, TutorialStory.AdvanceToNextEra, data.BuildingsBG);

            data.buildingsScrollRect.ScrollToPhase(0, 0.7f);
            data.NextEraVisualItem.TurnOnFreeJumpNow();
        }

        private void OnAdvanceToNextEraClicked()
        {
            data.NextEraVisualItem.TurnOffFreeJumpNow();
            data.EnableScrollsInput();
            End();
        }

        private void End()
        {
            SelbeDor.Milestones.TutorialAdvanceEnded.LogEvent();
            TutorialOverlay.Instance.CloseIndicatorIfVisible();
            OnComplete();
        }

    }
}
