// Stand-in for the Unity engine: Object, the root of every engine object, with Unity's null
// semantics (a destroyed object equals null), Destroy, Instantiate and the object queries.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name = string.Empty;

        /// <summary>Destroy was called; the object goes at the end of the frame.</summary>
        internal bool m_DestroyQueued;

        /// <summary>Being destroyed right now (its OnDisable/OnDestroy are running).</summary>
        internal bool m_Dying;

        /// <summary>Destroyed: it equals null from now on.</summary>
        internal bool m_Destroyed;

        /// <summary>
        /// A component's name is its GameObject's name.
        /// </summary>
        public string name
        {
            get
            {
                if (this is Component component && component.m_GameObject is not null)
                {
                    return component.m_GameObject.m_Name;
                }

                return m_Name;
            }
            set
            {
                if (this is Component component && component.m_GameObject is not null)
                {
                    component.m_GameObject.m_Name = value ?? string.Empty;
                }
                else
                {
                    m_Name = value ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Removes the object at the end of the current frame (or of the next frame when called
        /// between frames). A GameObject takes its children and components with it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Lifecycle.QueueDestroy(obj);
        }

        /// <summary>
        /// Keeps the object's root GameObject (and so its whole hierarchy) across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Lifecycle.MarkDontDestroyOnLoad(target);
        }

        /// <summary>
        /// Deep-copies a GameObject (or a component's GameObject, returning the matching component)
        /// with its children and components under parent, keeping local position and scale.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return ObjectCloner.Instantiate(original, parent);
        }

        /// <summary>
        /// The first active GameObject or enabled component on an active GameObject of type T, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = Lifecycle.FindObjects<T>(true);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Every active GameObject or enabled component on an active GameObject of type T, in
        /// creation order.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Lifecycle.FindObjects<T>(false);
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null;
            bool yNull = y is null;
            if (xNull && yNull)
            {
                return true;
            }

            if (yNull)
            {
                return x.m_Destroyed;
            }

            if (xNull)
            {
                return y.m_Destroyed;
            }

            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            if (other is Object otherObject)
            {
                return this == otherObject;
            }

            return other == null && m_Destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return m_Destroyed ? "null" : name + " (" + GetType().FullName + ")";
        }
    }
}
