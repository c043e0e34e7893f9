// Stand-in for the Unity engine: ScrollRect, a scroll view reduced to its normalized position (0..1 on
// each axis; vertical 1 is the top, where a new scroll view starts).
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField] private float m_HorizontalNormalizedPosition;
        [SerializeField] private float m_VerticalNormalizedPosition = 1f;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
        }

        /// <summary>
        /// Clamped to 0..1; a change raises onValueChanged with the (x, y) normalized position.
        /// </summary>
        public float horizontalNormalizedPosition
        {
            get { return m_HorizontalNormalizedPosition; }
            set { SetNormalizedPosition(Mathf.Clamp01(value), m_VerticalNormalizedPosition); }
        }

        /// <summary>
        /// Clamped to 0..1; a change raises onValueChanged with the (x, y) normalized position.
        /// </summary>
        public float verticalNormalizedPosition
        {
            get { return m_VerticalNormalizedPosition; }
            set { SetNormalizedPosition(m_HorizontalNormalizedPosition, Mathf.Clamp01(value)); }
        }

        private void SetNormalizedPosition(float horizontal, float vertical)
        {
            if (horizontal == m_HorizontalNormalizedPosition && vertical == m_VerticalNormalizedPosition)
            {
                return;
            }

            m_HorizontalNormalizedPosition = horizontal;
            m_VerticalNormalizedPosition = vertical;
            m_OnValueChanged.Invoke(new Vector2(horizontal, vertical));
        }
    }
}
