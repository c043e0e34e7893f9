// Stand-in for the Unity engine: ScriptableObject, the base of data assets (see Resources.Load).
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
