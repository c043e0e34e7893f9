// Stand-in for the Unity engine: Rect, an axis-aligned rectangle (position and size).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Rect
    {
        [SerializeField] private float m_X;
        [SerializeField] private float m_Y;
        [SerializeField] private float m_Width;
        [SerializeField] private float m_Height;

        public Rect(float x, float y, float width, float height)
        {
            m_X = x;
            m_Y = y;
            m_Width = width;
            m_Height = height;
        }

        /// <summary>
        /// Unlike Unity's Rect, this stub offers no x, y or setters.
        /// </summary>
        public float width
        {
            get { return m_Width; }
        }

        public float height
        {
            get { return m_Height; }
        }

        public Vector2 size
        {
            get { return new Vector2(m_Width, m_Height); }
        }
    }
}
