// Stand-in for the Unity engine: YieldInstruction, base of the special coroutine yield values.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
