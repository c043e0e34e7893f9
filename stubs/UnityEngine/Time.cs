// Stand-in for the Unity engine: Time, the frame clock advanced by EngineLoop.
namespace UnityEngine
{
    public static class Time
    {
        private static double s_Time;

        /// <summary>
        /// Seconds between the previous frame and this one (0 on the first frame of RunFrame()).
        /// </summary>
        public static float deltaTime { get; private set; }

        /// <summary>
        /// The sum of every frame's deltaTime so far.
        /// </summary>
        public static float time
        {
            get { return (float)s_Time; }
        }

        internal static void Advance(float delta)
        {
            deltaTime = delta;
            s_Time += delta;
        }

        internal static void Reset()
        {
            deltaTime = 0f;
            s_Time = 0d;
        }
    }
}
