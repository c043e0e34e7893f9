/*
 * Runs the tutorial step for upgrading the first building to level 2. It checks every 0.2 seconds
 * until the upgrade happens or the delay has passed with no popup or scroll drag. If the building
 * is already past level 1, the step completes at once and multi-buy is shown again. Otherwise the
 * first building button is highlighted with scrolling disabled, and its click restores scrolling
 * and multi-buy, closes the indicator and completes.
 */
using System.Collections;
using UnityEngine;

namespace Tutorial
{
    public class BuyBuildingUpgrade : TutorialPart
    {
        [SerializeField] private float delay = 5f;

        protected override void StartPart()
        {
            SelbeDor.Milestones.TutorialUpgradePlaneStarted.LogEvent();
            StartCoroutine(WaitForDelay());
        }

        protected override void SkipPart()
        {
            // Multi-buy is hidden in BuyBuilding.StartPart, so a skip has to show it again.
            data.MultiBuyButton.SetActive(true);
        }

        private IEnumerator WaitForDelay()
        {
            while (CachedPlayerData.GetBuildingLevel(0) < 2
                && (GetSecondsFromPartStart() < delay 
                || data.IsAnyPopupActive()
                || data.IsPointerDownInAnyScroll()))
            {
                yield return new WaitForSeconds(0.2f);
            }

            if (CachedPlayerData.GetBuildingLevel(0) > 1)
            {
                SkipPart();
                OnComplete();
                SelbeDor.Milestones.TutorialUpgradePlaneEnded.LogEvent();
            }
            else
            {
                TurnOnVisuals();
            }
        }

        private void TurnOnVisuals()
        {
            data.DisableScrollsInput();
            data.buildingsScrollRect.ScrollToPhase(1f, 0.7f);
            TutorialOverlay.Instance.ActivateTutorialForButton(data.FirstBuildingButton, OnTutorialButtonClick, TutorialStory.BuyBuildingUpgrade, data.BuildingsBG);
        }

        private void OnTutorialButtonClick()
        {
            data.EnableScrollsInput();
            TutorialOverlay.Instance.CloseIndicatorIfVisible();
            data.MultiBuyButton.SetActive(true);
            SelbeDor.Milestones.TutorialUpgradePlaneEnded.LogEvent();
            OnComplete();
        }
    }
}
