/*
 * Runs the tutorial step that teaches buying a research. It takes the first of the next
 * not-unlocked upgrades once at the start, then checks each second until the delay has passed, the
 * player can afford that upgrade's next level and no popup or scroll drag is active. An indicator
 * then leads to the research tab button, which unlocks the upgrades bookmark, and opening the tab
 * highlights the first research button in free mode. Skipping only unlocks the bookmark.
 */
using System.Collections;
using I2.Loc;
using IdleCore;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class BuyReseach : TutorialPart
    {
        [SerializeField] private float delay = 5f;

        protected override void StartPart()
        {
            SelbeDor.Milestones.TutorialResearchesStarted.LogEvent();
            StartCoroutine(WaitForDelay());
        }

        protected override void SkipPart()
        {
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Upgrades, false);
        }

        private IEnumerator WaitForDelay()
        {
            // The upgrade is picked once, so the cost compared in the loop stays fixed for the
            // whole wait.
            Upgrade info = IdleCoreManager.Instance.UIReader.GetNextNotUnlockedUpgrades()[0];

            while (GetSecondsFromPartStart() < delay 
                || !IdleCoreManager.Instance.UIReader.GetCurrentCash().HasAmount(info.NextLevelCost) 
                || data.IsAnyPopupActive()
                || data.IsPointerDownInAnyScroll())
            {
                yield return new WaitForSeconds(1f);
            }

            TurnOnOpenResearchesTabVisuals();
        }

        private void TurnOnOpenResearchesTabVisuals()
        {
            TutorialOverlay.Instance.ActivateTutorialIndicator(Display);
        }

        private void Display()
        {
            TutorialOverlay.Instance.ActivateTutorialForButton(data.ResearchButton.gameObject, OnOpenResearchesButton, TutorialStory.OpenResearchesTab, null);

            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Upgrades, false);
            data.DisableScrollsInput();
        }

        private void OnOpenResearchesButton()
        {
            SelbeDor.Milestones.TutorialResearchesTabOpened.LogEvent();
            TurnOnBuyResearchVisuals();
        }

        private void TurnOnBuyResearchVisuals()
        {
            data.researchScrollRect.verticalNormalizedPosition = 1;

            if (data.FirstResearchButton != null)
            {
                data.FirstResearchButton.TurnOnFreeMode();
                TutorialOverlay.Instance.ActivateTutorialForButton(data.FirstResearchButton.gameObject, OnBuyResearchClick, TutorialStory.BuyResearch, data.ResearchBG);
            }
            else
            {
                // With no research button to highlight, the step completes directly so the
                // tutorial can move on.
                OnBuyResearchClick();
                Debug.LogError("Never should be here!");
            }

        }

        private void OnBuyResearchClick()
        {
            SelbeDor.Milestones.TutorialResearchesEnded.LogEvent();
            data.EnableScrollsInput();
            OnComplete();
        }
    }
}
