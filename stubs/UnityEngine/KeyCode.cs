// Stand-in for the Unity engine: KeyCode, the keys the game asks Input about.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }
}
