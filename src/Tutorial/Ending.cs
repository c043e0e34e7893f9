/*
 * Shows the closing tutorial message with no target button as soon as the step starts, with
 * scrolling disabled; its callback logs the end, restores scrolling and completes the part.
 */
using UnityEngine;

namespace Tutorial
{
    public class Ending : TutorialPart
    {
        protected override void StartPart()
        {
            SelbeDor.Milestones.TutorialEndingStarted.LogEvent();
            Display();
        }

        protected override void SkipPart() { }

        private void Display()
        {
            data.DisableScrollsInput();
            TutorialOverlay.Instance.ActivateTutorialForButton(null, OnOKButtonClick, TutorialStory.Ending, null);
        }

        private void OnOKButtonClick()
        {
            SelbeDor.Milestones.TutorialEndingEnded.LogEvent();
            data.EnableScrollsInput();
            OnComplete();
        }
    }
}
