using System.Collections.Generic;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Runs the parts one after another. The part reached is stored, so a restart resumes there.
    /// </summary>
    public class TutorialController : MonoBehaviour
    {
        /// <summary>
        /// In play order: each part's wait must be one that can be met once the parts before it
        /// are done.
        /// </summary>
        [SerializeField] private List<TutorialPart> parts;

        public static bool IsEnable { get; private set; }

        private TutorialData data;
        private int currentPartIndex;

        public void Init(TutorialData tutorialData)
        {
            data = tutorialData;
            foreach (TutorialPart part in parts)
            {
                part.Init(data, OnPartComplete);
            }

            currentPartIndex = DeviceData.TutorialCompleted ? parts.Count : DeviceData.TutorialPartReached;

            // Parts done before a restart are skipped, so what they unlock is unlocked again. Only
            // the first part's start locks, so a resume locks as it did before the skips unlock.
            if (currentPartIndex > 0)
            {
                LockAsFirstPart();
            }

            for (int i = 0; i < currentPartIndex; i++)
            {
                parts[i].Skip();
            }

            IsEnable = currentPartIndex < parts.Count;
            if (IsEnable)
            {
                parts[currentPartIndex].Begin();
            }
        }

        public void SkipTutorial()
        {
            for (int i = currentPartIndex; i < parts.Count; i++)
            {
                parts[i].Skip();
            }

            currentPartIndex = parts.Count;
            // A part skipped while it showed a highlight would leave the lists unscrollable.
            TutorialOverlay.Instance.Close();
            data.EnableScrollsInput();
            End();
        }

        private void OnPartComplete()
        {
            currentPartIndex++;
            DeviceData.TutorialPartReached = currentPartIndex;

            if (currentPartIndex < parts.Count)
            {
                parts[currentPartIndex].Begin();
            }
            else
            {
                End();
            }
        }

        private void LockAsFirstPart()
        {
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Engineers, true);
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.FortuneWheel, true);
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Shop, true);
            data.SetBookmarkLockedState(IdleSpaceUI.BookmarkType.Upgrades, true);
            data.MultiBuyButton.SetActive(false);
        }

        private void End()
        {
            IsEnable = false;
            DeviceData.TutorialCompleted = true;
        }
    }
}
