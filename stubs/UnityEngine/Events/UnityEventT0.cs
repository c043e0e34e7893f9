// Stand-in for the Unity engine: UnityEvent<T0>, an event with one argument, with persistent and
// runtime listeners like UnityEvent.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine.Events
{
    /// <summary>
    /// Unlike Unity's UnityEvent&lt;T0&gt;, which gets RemoveAllListeners from UnityEventBase, this
    /// stub has no RemoveAllListeners, so runtime listeners can only be removed one by one.
    /// </summary>
    [Serializable]
    public class UnityEvent<T0> : IPersistentListenerHolder
    {
        private readonly List<UnityAction<T0>> m_PersistentCalls = new List<UnityAction<T0>>();
        private readonly List<UnityAction<T0>> m_RuntimeCalls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            m_RuntimeCalls.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            m_RuntimeCalls.RemoveAll(listener => listener.Equals(call));
        }

        public void Invoke(T0 arg0)
        {
            List<UnityAction<T0>> calls = new List<UnityAction<T0>>(m_PersistentCalls);
            calls.AddRange(m_RuntimeCalls);
            foreach (UnityAction<T0> call in calls)
            {
                if (ListenerRebinder.AllowInvoke(call))
                {
                    call(arg0);
                }
            }
        }

        object IPersistentListenerHolder.CloneWithPersistentListeners(Func<Object, Object> remap)
        {
            UnityEvent<T0> copy = (UnityEvent<T0>)ObjectCloner.CreateInstance(GetType());
            foreach (UnityAction<T0> call in m_PersistentCalls)
            {
                copy.m_PersistentCalls.Add(ListenerRebinder.Rebind(call, remap));
            }

            return copy;
        }
    }
}
