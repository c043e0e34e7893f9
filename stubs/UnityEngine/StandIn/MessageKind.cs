// Stand-in for the Unity engine: the script messages the engine sends (internal).
namespace UnityEngine.StandIn
{
    internal enum MessageKind
    {
        Awake,
        OnEnable,
        Start,
        Update,
        LateUpdate,
        OnDisable,
        OnDestroy,
        OnApplicationQuit
    }
}
