// Stand-in for the Unity engine: runs coroutines (internal). Yield values: null or anything unknown
// (next frame), WaitForSeconds (game time), a nested IEnumerator (started at once as a sub-coroutine;
// the parent resumes as soon as it ends) and a Coroutine handle (waits for it to end).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.StandIn
{
    internal static class CoroutineScheduler
    {
        private static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: the routine is null.");
                return null;
            }

            if (owner.m_Destroyed || owner.m_Dying || owner.m_GameObject is null || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }

            Coroutine coroutine = new Coroutine(owner, routine);
            s_Running.Add(coroutine);
            owner.m_Coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void Stop(MonoBehaviour owner, Coroutine coroutine)
        {
            if (coroutine == null || !ReferenceEquals(coroutine.Owner, owner))
            {
                return;
            }

            End(coroutine, false);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            if (owner.m_Coroutines.Count == 0)
            {
                return;
            }

            foreach (Coroutine coroutine in owner.m_Coroutines.ToArray())
            {
                End(coroutine, false);
            }
        }

        /// <summary>
        /// The coroutine phase of a frame: resumes every coroutine whose wait is over. Coroutines
        /// started during this phase wait for the next frame.
        /// </summary>
        internal static void RunPhase()
        {
            Coroutine[] snapshot = s_Running.ToArray();
            foreach (Coroutine coroutine in snapshot)
            {
                if (!coroutine.Done && coroutine.WaitingFor == null
                    && EngineLoop.FrameCount >= coroutine.ResumeFrame && Time.time >= coroutine.ResumeTime)
                {
                    Step(coroutine);
                }
            }

            s_Running.RemoveAll(coroutine => coroutine.Done);
        }

        internal static void Clear()
        {
            foreach (Coroutine coroutine in s_Running)
            {
                coroutine.Done = true;
            }

            s_Running.Clear();
        }

        /// <summary>
        /// Advances the routine until it waits or ends.
        /// </summary>
        private static void Step(Coroutine coroutine)
        {
            while (!coroutine.Done)
            {
                bool moved;
                try
                {
                    moved = coroutine.Routine.MoveNext();
                }
                catch (Exception exception)
                {
                    Debug.LogExceptionInternal(exception);
                    End(coroutine, true);
                    return;
                }

                if (coroutine.Done)
                {
                    return;
                }

                if (!moved)
                {
                    End(coroutine, true);
                    return;
                }

                object yielded = coroutine.Routine.Current;
                if (yielded is WaitForSeconds wait)
                {
                    WaitForNextFrame(coroutine);
                    coroutine.ResumeTime = Time.time + wait.Seconds;
                    return;
                }

                if (yielded is IEnumerator nested)
                {
                    Coroutine child = Start(coroutine.Owner, nested);
                    if (coroutine.Done)
                    {
                        return;
                    }

                    if (child == null)
                    {
                        WaitForNextFrame(coroutine);
                        return;
                    }

                    yielded = child;
                }

                if (yielded is Coroutine awaited)
                {
                    if (awaited.Done)
                    {
                        continue;
                    }

                    coroutine.WaitingFor = awaited;
                    awaited.Waiters.Add(coroutine);
                    return;
                }

                // Every other yield value resumes in the next frame here, whereas Unity resumes
                // WaitForEndOfFrame at the end of the same frame and WaitForFixedUpdate after the
                // next FixedUpdate.
                WaitForNextFrame(coroutine);
                return;
            }
        }

        private static void WaitForNextFrame(Coroutine coroutine)
        {
            coroutine.ResumeFrame = EngineLoop.FrameCount + 1;
            coroutine.ResumeTime = float.NegativeInfinity;
        }

        /// <summary>
        /// Marks the coroutine done. Coroutines waiting for it resume at once when it ran to its
        /// end, or in the next frame's coroutine phase when it was stopped.
        /// </summary>
        private static void End(Coroutine coroutine, bool finished)
        {
            if (coroutine.Done)
            {
                return;
            }

            coroutine.Done = true;
            coroutine.Owner.m_Coroutines.Remove(coroutine);
            if (coroutine.WaitingFor != null)
            {
                coroutine.WaitingFor.Waiters.Remove(coroutine);
                coroutine.WaitingFor = null;
            }

            Coroutine[] waiters = coroutine.Waiters.ToArray();
            coroutine.Waiters.Clear();
            foreach (Coroutine waiter in waiters)
            {
                if (waiter.Done || !ReferenceEquals(waiter.WaitingFor, coroutine))
                {
                    continue;
                }

                waiter.WaitingFor = null;
                if (finished)
                {
                    Step(waiter);
                }
                else
                {
                    WaitForNextFrame(waiter);
                }
            }
        }
    }
}
