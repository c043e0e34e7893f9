/*
 * Keeps back-button targets in registration order and, on the frame Escape goes down, invokes the
 * newest one that is active and enabled.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JalvoVio
{
    /// <summary>
    /// On the back key, invokes the most recently registered target that can take the press.
    /// </summary>
    public class BackButtonController : Singleton<BackButtonController>
    {
        private readonly List<BackButtonSupport> targets = new List<BackButtonSupport>();

        public void Register(BackButtonSupport item)
        {
            // Removing first moves a target that registers again to the top instead of listing it
            // twice.
            targets.Remove(item);
            targets.Add(item);
        }

        public void UnRegister(BackButtonSupport item)
        {
            targets.Remove(item);
        }

        private void Update()
        {
            if (!Input.GetKeyDown(KeyCode.Escape))
            {
                return;
            }

            // Walks from the newest target; returning after Invoke keeps older targets from
            // handling the same press.
            for (int i = targets.Count - 1; i >= 0; i--)
            {
                if (targets[i].IsActiveAndEnabled)
                {
                    targets[i].Invoke();
                    return;
                }
            }
        }
    }
}
