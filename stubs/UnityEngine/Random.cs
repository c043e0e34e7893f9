// Stand-in for the Unity engine: Random, the engine's random number source.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random s_Random = new System.Random();

        /// <summary>
        /// An int from min (inclusive) to max (exclusive); min when the range is empty.
        /// </summary>
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }

            return s_Random.Next(min, max);
        }
    }
}
