// Stand-in for the Unity engine: Transform, the position of a GameObject in the hierarchy (parent,
// ordered children, local position and scale). No rotation maths: world values are plain sums and
// products along the parent chain.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Transform : Component
    {
        [SerializeField] private Vector3 m_LocalPosition;
        [SerializeField] private Vector3 m_LocalScale = Vector3.one;
        [SerializeField] private Vector3 m_LocalEulerAngles;

        public Transform parent
        {
            get
            {
                GameObject parentObject = m_GameObject is null ? null : m_GameObject.m_Parent;
                return parentObject is null ? null : parentObject.m_Transform;
            }
        }

        /// <summary>
        /// Moves this object under parent (null: to the root), as the last child. With
        /// worldPositionStays the local position and scale are recomputed so that the world ones do
        /// not change. Entering an active or inactive hierarchy sends Awake/OnEnable/OnDisable.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Lifecycle.SetParent(m_GameObject, parent is null ? null : parent.m_GameObject, worldPositionStays);
        }

        public int childCount
        {
            get { return m_GameObject.m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_GameObject.m_Children[index].m_Transform;
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        /// <summary>
        /// The product of the local scales up the parent chain.
        /// </summary>
        public Vector3 lossyScale
        {
            get
            {
                Transform parentTransform = parent;
                return parentTransform is null ? m_LocalScale : Scale(parentTransform.lossyScale, m_LocalScale);
            }
        }

        /// <summary>
        /// The parent's position plus the local position scaled by the parent's lossy scale.
        /// </summary>
        public Vector3 position
        {
            get
            {
                Transform parentTransform = parent;
                return parentTransform is null
                    ? m_LocalPosition
                    : parentTransform.position + Scale(parentTransform.lossyScale, m_LocalPosition);
            }
        }

        /// <summary>
        /// Adds the angles (degrees) to the local Euler angles.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            m_LocalEulerAngles = m_LocalEulerAngles + new Vector3(xAngle, yAngle, zAngle);
        }

        internal Vector3 LocalEulerAngles
        {
            get { return m_LocalEulerAngles; }
            set { m_LocalEulerAngles = value; }
        }

        private static Vector3 Scale(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }
    }
}
