// Stand-in for the Unity engine: UnityEvent, an event with persistent listeners (the kind a scene file
// holds: copied by Instantiate, untouched by RemoveAllListeners) and runtime listeners (AddListener).
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : IPersistentListenerHolder
    {
        private readonly List<UnityAction> m_PersistentCalls = new List<UnityAction>();
        private readonly List<UnityAction> m_RuntimeCalls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_RuntimeCalls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            m_RuntimeCalls.RemoveAll(listener => listener.Equals(call));
        }

        /// <summary>
        /// Removes the runtime listeners only, like Unity.
        /// </summary>
        public void RemoveAllListeners()
        {
            m_RuntimeCalls.Clear();
        }

        /// <summary>
        /// Stand-in only: adds a listener as a scene file would (see the class summary).
        /// </summary>
        public void AddPersistentListener(UnityAction call)
        {
            m_PersistentCalls.Add(call);
        }

        /// <summary>
        /// Calls the persistent listeners, then the runtime ones, as they were when Invoke started;
        /// a listener whose target is a destroyed engine object is skipped.
        /// </summary>
        public void Invoke()
        {
            List<UnityAction> calls = new List<UnityAction>(m_PersistentCalls);
            calls.AddRange(m_RuntimeCalls);
            foreach (UnityAction call in calls)
            {
                if (ListenerRebinder.AllowInvoke(call))
                {
                    call();
                }
            }
        }

        object IPersistentListenerHolder.CloneWithPersistentListeners(Func<Object, Object> remap)
        {
            UnityEvent copy = (UnityEvent)ObjectCloner.CreateInstance(GetType());
            foreach (UnityAction call in m_PersistentCalls)
            {
                copy.m_PersistentCalls.Add(ListenerRebinder.Rebind(call, remap));
            }

            return copy;
        }
    }
}
