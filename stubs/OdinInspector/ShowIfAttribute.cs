// Stand-in for Odin Inspector: shows a field in the inspector only when a member is true; no behaviour.
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ShowIfAttribute : Attribute
    {
        public ShowIfAttribute(string memberName)
        {
        }
    }
}
