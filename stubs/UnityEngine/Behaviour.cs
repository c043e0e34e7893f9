// Stand-in for the Unity engine: Behaviour, a component that can be enabled and disabled.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;

        /// <summary>
        /// Toggling a MonoBehaviour on an object that is active in the hierarchy calls its
        /// OnEnable/OnDisable (coroutines keep running).
        /// </summary>
        public bool enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }

                m_Enabled = value;
                if (this is MonoBehaviour behaviour && !m_Destroyed)
                {
                    Lifecycle.SyncBehaviour(behaviour);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && !m_Destroyed && m_GameObject is not null && m_GameObject.activeInHierarchy; }
        }
    }
}
