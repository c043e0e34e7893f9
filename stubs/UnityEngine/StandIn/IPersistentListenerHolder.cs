// Stand-in for the Unity engine: the copy of a UnityEvent's persistent listeners (internal).
using System;

namespace UnityEngine.StandIn
{
    internal interface IPersistentListenerHolder
    {
        /// <summary>
        /// A new event of the same type with the persistent listeners only, each re-pointed through
        /// remap when its target is an engine object.
        /// </summary>
        object CloneWithPersistentListeners(Func<Object, Object> remap);
    }
}
