// Stand-in for the Unity engine: QualitySettings; the value is only kept.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}
