using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    /// <summary>
    /// Shows the tutorial: an indicator for the player to tap, then a highlight over one button
    /// with the story text. A tap on that button does its own work and then moves the tutorial on;
    /// a story without a button is closed with the OK button.
    /// </summary>
    public class TutorialOverlay : Singleton<TutorialOverlay>
    {
        [SerializeField] private GameObject indicator;
        [SerializeField] private Button indicatorButton;
        [SerializeField] private GameObject highlight;
        [SerializeField] private Localize storyText;
        [SerializeField] private Button okButton;

        private Action onIndicatorClick;
        private Action onTargetClick;
        private Button targetButton;

        protected override void Awakened()
        {
            indicatorButton.onClick.AddListener(OnIndicatorClick);
            okButton.onClick.AddListener(OnTargetClick);
            indicator.SetActive(false);
            highlight.SetActive(false);
        }

        public void ActivateTutorialIndicator(Action onClick)
        {
            onIndicatorClick = onClick;
            indicator.SetActive(true);
        }

        public void CloseIndicatorIfVisible()
        {
            onIndicatorClick = null;
            indicator.SetActive(false);
        }

        /// <summary>
        /// The background only frames the target on screen, so nothing is done with it here.
        /// </summary>
        public void ActivateTutorialForButton(GameObject target, Action onClick, TutorialStory story, RectTransform background)
        {
            CloseHighlight();
            onTargetClick = onClick;
            storyText.SetTerm("Tutorial/" + story);
            okButton.gameObject.SetActive(target == null);

            if (target != null)
            {
                // Added after the button's own listeners, so its work is done before the tutorial
                // moves on.
                targetButton = target.GetComponentInChildren<Button>(true);
                targetButton.onClick.AddListener(OnTargetClick);
            }

            highlight.SetActive(true);
        }

        public void Close()
        {
            CloseIndicatorIfVisible();
            CloseHighlight();
        }

        private void OnIndicatorClick()
        {
            Action callback = onIndicatorClick;
            CloseIndicatorIfVisible();
            callback();
        }

        private void OnTargetClick()
        {
            Action callback = onTargetClick;
            CloseHighlight();
            callback();
        }

        private void CloseHighlight()
        {
            if (targetButton != null)
            {
                targetButton.onClick.RemoveListener(OnTargetClick);
                targetButton = null;
            }

            onTargetClick = null;
            highlight.SetActive(false);
        }
    }
}
