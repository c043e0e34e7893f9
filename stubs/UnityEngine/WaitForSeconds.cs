// Stand-in for the Unity engine: WaitForSeconds, a coroutine yield value that waits for game time
// (the sum of Time.deltaTime).
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }
}
