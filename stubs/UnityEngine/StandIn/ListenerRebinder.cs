// Stand-in for the Unity engine: re-points a listener delegate to the copy of its target (internal),
// and tells whether a listener may be invoked (not when its target is a destroyed engine object).
using System;
using System.Collections.Generic;

namespace UnityEngine.StandIn
{
    internal static class ListenerRebinder
    {
        internal static TDelegate Rebind<TDelegate>(TDelegate call, Func<Object, Object> remap) where TDelegate : Delegate
        {
            List<Delegate> parts = new List<Delegate>();
            foreach (Delegate part in call.GetInvocationList())
            {
                if (part.Target is Object target)
                {
                    Object mapped = remap(target);
                    if (!ReferenceEquals(mapped, target))
                    {
                        parts.Add(Delegate.CreateDelegate(typeof(TDelegate), mapped, part.Method));
                        continue;
                    }
                }

                parts.Add(part);
            }

            return (TDelegate)Delegate.Combine(parts.ToArray());
        }

        /// <summary>
        /// Like Unity: a listener whose target is a destroyed engine object is skipped.
        /// </summary>
        internal static bool AllowInvoke(Delegate call)
        {
            return !(call.Target is Object target) || !target.m_Destroyed;
        }
    }
}
