// Stand-in for the Unity engine: SerializeField, marks a non-public field as serialized (copied by
// Instantiate and filled by Resources.Load).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
