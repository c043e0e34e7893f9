// Stand-in for the Unity engine: Canvas, the root of a UI; there is no layout to update here.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        /// <summary>No-op: nothing is laid out or drawn.</summary>
        public static void ForceUpdateCanvases()
        {
        }
    }
}
