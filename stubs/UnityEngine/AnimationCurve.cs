// Stand-in for the Unity engine: AnimationCurve, a curve through keys evaluated by linear interpolation.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Keys live in the serialized field m_Curve (in a JSON asset: "m_Curve": [{"m_Time": 0, "m_Value": 0}, ...]).
    /// Evaluate interpolates linearly between the neighbouring keys (no tangents) and clamps outside them.
    /// </summary>
    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] private Keyframe[] m_Curve;

        public AnimationCurve()
        {
            m_Curve = new Keyframe[0];
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            m_Curve = keys == null ? new Keyframe[0] : (Keyframe[])keys.Clone();
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }

        public float Evaluate(float time)
        {
            if (m_Curve == null || m_Curve.Length == 0)
            {
                return 0f;
            }

            // Keys need not be sorted: find the first and last keys and the neighbours of time.
            Keyframe first = m_Curve[0];
            Keyframe last = m_Curve[0];
            foreach (Keyframe key in m_Curve)
            {
                if (key.time < first.time)
                {
                    first = key;
                }

                if (key.time > last.time)
                {
                    last = key;
                }
            }

            if (time <= first.time)
            {
                return first.value;
            }

            if (time >= last.time)
            {
                return last.value;
            }

            Keyframe lower = first;
            Keyframe upper = last;
            foreach (Keyframe key in m_Curve)
            {
                if (key.time <= time && key.time >= lower.time)
                {
                    lower = key;
                }

                if (key.time > time && key.time < upper.time)
                {
                    upper = key;
                }
            }

            float span = upper.time - lower.time;
            if (span <= 0f)
            {
                return lower.value;
            }

            return lower.value + (upper.value - lower.value) * ((time - lower.time) / span);
        }
    }
}
