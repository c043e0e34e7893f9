/*
 * Runs the tutorial step for the daily gift in the shop. After at least delay seconds with no
 * popup or scroll drag, checked once a second, an indicator appears. Tapping it unlocks the shop
 * bookmark and highlights the shop button, whose click highlights the daily gift button. Scrolling
 * stays disabled from the first highlight until the gift is claimed.
 */
using System.Collections;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class DailyGift : TutorialPart
    {
        [SerializeField] private float delay = 10f;

        protected override void StartPart()
        {
            SelbeDor.Milestones.TutorialStoreStarted.LogEvent();
            StartCoroutine(WaitForDelay());
        }

        protected override void SkipPart()
        {
            // Skipping still unlocks the shop bookmark, which BuyBuilding.StartPart locks.
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Shop, false);
        }

        private IEnumerator WaitForDelay()
        {           
            while (GetSecondsFromPartStart() < delay
                || data.IsAnyPopupActive()
                || data.IsPointerDownInAnyScroll())
            {
                yield return new WaitForSeconds(1f);
            }

            TurnOnOpenShopTabVisuals();
        }

        private void TurnOnOpenShopTabVisuals()
        {
            TutorialOverlay.Instance.ActivateTutorialIndicator(DisplayOpenTabTutorial);
        }
        private void DisplayOpenTabTutorial()
        {
            data.DisableScrollsInput();
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Shop, false);
            TutorialOverlay.Instance.ActivateTutorialForButton(data.ShopButton.gameObject, DisplayClaimDailyGiftTutorial, TutorialStory.OpenShopTab, null);
            
        }

        private void DisplayClaimDailyGiftTutorial()
        {
            SelbeDor.Milestones.TutorialStoreShopTabOpened.LogEvent();
            // Runs as the shop button's callback, so it logs the tab as opened before pointing at
            // the gift.
            TutorialOverlay.Instance.ActivateTutorialForButton(data.DailyGiftButton, OnClaimDailyGiftClick, TutorialStory.ClaimDailyGift, data.ShopBG);
        }
        
        private void OnClaimDailyGiftClick()
        {
            SelbeDor.Milestones.TutorialStoreEnded.LogEvent();
            data.EnableScrollsInput();
            OnComplete();
        }
    }
}
