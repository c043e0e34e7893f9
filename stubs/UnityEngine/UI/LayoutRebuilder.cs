// Stand-in for the Unity engine: LayoutRebuilder; there is no automatic layout here.
namespace UnityEngine.UI
{
    public static class LayoutRebuilder
    {
        /// <summary>No-op: positions and sizes are whatever the scene builder and scripts set.</summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}
