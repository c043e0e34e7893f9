// Stand-in for the Unity engine: MonoBehaviour, the base of script components. EngineLoop sends the
// messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit) and
// runs the coroutines.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awakened;

        /// <summary>OnEnable has run and OnDisable has not run since.</summary>
        internal bool m_EnabledState;

        internal bool m_Started;

        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        /// <summary>
        /// Runs the routine at once up to its first yield. Refused (error logged, null returned)
        /// when the GameObject is inactive, like Unity.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return CoroutineScheduler.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            CoroutineScheduler.Stop(this, routine);
        }

        public void StopAllCoroutines()
        {
            CoroutineScheduler.StopAll(this);
        }
    }
}
