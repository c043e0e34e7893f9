/*
 * Runs the tutorial step for buying the first building. On start it unlocks only the buildings
 * bookmark, hides multi-buy and scrolls the list to the top. It then checks once a second until a
 * delay passes with no popup or scroll drag. If building 0 reaches level 1 first, the step ends
 * without showing anything; otherwise an indicator appears while a per-frame watcher keeps
 * checking for the purchase. Tapping the indicator cancels the watcher and highlights the first
 * building button.
 */
using System.Collections;
using UnityEngine;
using I2.Loc;
using TMPro;
using UnityEngine.UI;

namespace Tutorial
{
    public class BuyBuilding : TutorialPart
    {
        [SerializeField] private float delay = 5f;

        private Coroutine waitForClickCor;

        protected override void StartPart()
        {
            SelbeDor.Milestones.TutorialBuyPlaneStarted.LogEvent();
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Buildings, false);
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Engineers, true);
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.FortuneWheel, true);
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Shop, true);
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Upgrades, true);
            data.MultiBuyButton.SetActive(false);
            // A normalized vertical position of 1 is the top of a Unity ScrollRect.
            data.buildingsScrollRect.verticalNormalizedPosition = 1;
            StartCoroutine(WaitForDelay());
        }

        protected override void SkipPart() { }

        private IEnumerator WaitForDelay()
        {
            // Stops waiting as soon as the building is bought, or once the delay, popup and drag
            // gates all clear; with delay 5 and nothing open, the checks one second apart keep
            // looping until about 5 seconds have passed.
            while (CachedPlayerData.GetBuildingLevel(0) < 1 
                && (GetSecondsFromPartStart() < delay 
                || data.IsAnyPopupActive()
                || data.IsPointerDownInAnyScroll()))
            {
                yield return new WaitForSeconds(1f);
            }

            if (CachedPlayerData.GetBuildingLevel(0) >= 1)
            {
                End();
            }
            else
            {
                TurnOnVisuals();
            }
        }

        private void TurnOnVisuals()
        {
            TutorialOverlay.Instance.ActivateTutorialIndicator(Display);
            waitForClickCor = StartCoroutine(WaitForClick());
        }

        private IEnumerator WaitForClick()
        {
            while (true)
            {
                yield return null;
                if (CachedPlayerData.GetBuildingLevel(0) >= 1)
                {
                    End();
                    break;
                }
            }
        }

        private void Display()
        {
            if(waitForClickCor != null)
            {
                StopCoroutine(waitForClickCor);
                waitForClickCor = null;
            }

            data.DisableScrollsInput();
            data.buildingsScrollRect.ScrollToPhase(1f, 0.7f);
            TutorialOverlay.Instance.ActivateTutorialForButton(data.FirstBuildingButton, OnTutorialButtonClick, TutorialStory.BuyBuilding, data.BuildingsBG);
        }

        private void OnTutorialButtonClick()
        {
            data.EnableScrollsInput();
            End();
        }

        private void End()
        {
            SelbeDor.Milestones.TutorialBuyPlaneEnded.LogEvent();
            TutorialOverlay.Instance.CloseIndicatorIfVisible();
            OnComplete();
        }
    }
}
