using System;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// One step of the tutorial. The controller hands it the shared data, starts it, and moves on
    /// when the step calls OnComplete.
    /// </summary>
    public abstract class TutorialPart : MonoBehaviour
    {
        protected TutorialData data;

        private Action onComplete;
        private float secondsFromPartStart;

        public void Init(TutorialData data, Action onComplete)
        {
            this.data = data;
            this.onComplete = onComplete;
        }

        public void Begin()
        {
            secondsFromPartStart = 0f;
            StartPart();
        }

        /// <summary>
        /// Stops the step's waits before it leaves the game as if it had been shown.
        /// </summary>
        public void Skip()
        {
            StopAllCoroutines();
            SkipPart();
        }

        protected abstract void StartPart();

        protected abstract void SkipPart();

        protected void OnComplete()
        {
            onComplete();
        }

        /// <summary>
        /// Game time, so it keeps pace with the WaitForSeconds the steps wait with.
        /// </summary>
        protected float GetSecondsFromPartStart()
        {
            return secondsFromPartStart;
        }

        private void Update()
        {
            secondsFromPartStart += Time.deltaTime;
        }
    }
}
