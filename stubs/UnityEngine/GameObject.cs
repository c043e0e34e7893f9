// Stand-in for the Unity engine: GameObject, a named node of the scene hierarchy that holds components
// (its Transform first).
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal readonly List<GameObject> m_Children = new List<GameObject>();
        internal GameObject m_Parent;
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;

        /// <summary>A new active root object with a Transform.</summary>
        public GameObject(string name)
        {
            Setup(name, typeof(Transform));
        }

        /// <summary>
        /// A new active root object with the given components added in order (each gets Awake and
        /// OnEnable as it is added). With typeof(RectTransform) among them, the transform is a
        /// RectTransform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            bool rect = components != null && Array.IndexOf(components, typeof(RectTransform)) >= 0;
            Setup(name, rect ? typeof(RectTransform) : typeof(Transform));
            if (components != null)
            {
                foreach (Type type in components)
                {
                    if (type != typeof(Transform) && type != typeof(RectTransform))
                    {
                        AddComponent(type);
                    }
                }
            }
        }

        private GameObject()
        {
        }

        /// <summary>
        /// A registered root object with a transform of the given type, for Instantiate.
        /// </summary>
        internal static GameObject CreateForClone(string name, Type transformType, bool activeSelf)
        {
            GameObject gameObject = new GameObject();
            gameObject.m_ActiveSelf = activeSelf;
            gameObject.Setup(name, transformType);
            return gameObject;
        }

        private void Setup(string name, Type transformType)
        {
            this.name = name;
            Lifecycle.RegisterGameObject(this);
            Transform transform = (Transform)Activator.CreateInstance(transformType, true);
            Lifecycle.Attach(this, transform);
            m_Transform = transform;
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        /// <summary>
        /// True when this object and all its ancestors are active.
        /// </summary>
        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed)
                {
                    return false;
                }

                for (GameObject current = this; current is not null; current = current.m_Parent)
                {
                    if (!current.m_ActiveSelf)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Activating calls Awake (once) and OnEnable on the scripts of every object of the
        /// hierarchy that becomes active; deactivating calls OnDisable and stops their coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            Lifecycle.SetActive(this, value);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the component (and first any [RequireComponent] type the object lacks). On an object
        /// that is active in the hierarchy a script gets Awake and OnEnable at once. Adding
        /// RectTransform to an object with a plain Transform replaces the Transform.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform))
                {
                    return Lifecycle.ReplaceTransformWithRectTransform(this);
                }

                Debug.LogError("Can't add component '" + componentType.Name + "' to " + name + " because it already has a Transform.");
                return null;
            }

            foreach (RequireComponent require in (RequireComponent[])componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (require.RequiredType != null && GetComponent(require.RequiredType) is null)
                {
                    AddComponent(require.RequiredType);
                }
            }

            Component component = (Component)Activator.CreateInstance(componentType, true);
            Lifecycle.Attach(this, component);
            if (component is MonoBehaviour behaviour)
            {
                Lifecycle.SyncBehaviour(behaviour);
            }

            return component;
        }

        /// <summary>
        /// The first component of type T (a class, base class or interface), or null.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (Component component in m_Components)
            {
                if (component is T match)
                {
                    return match;
                }
            }

            return default(T);
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }

            return null;
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        /// <summary>
        /// Depth-first over this object and its descendants; without includeInactive only objects
        /// that are active in the hierarchy are searched.
        /// </summary>
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            Collect(this, includeInactive || activeInHierarchy, includeInactive, result, true);
            return result.Count > 0 ? result[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            Collect(this, includeInactive || activeInHierarchy, includeInactive, result, false);
            return result.ToArray();
        }

        private static bool Collect<T>(GameObject gameObject, bool searchable, bool includeInactive, List<T> result, bool firstOnly)
        {
            if (!searchable)
            {
                return false;
            }

            foreach (Component component in gameObject.m_Components)
            {
                if (component is T match)
                {
                    result.Add(match);
                    if (firstOnly)
                    {
                        return true;
                    }
                }
            }

            foreach (GameObject child in gameObject.m_Children)
            {
                if (Collect(child, includeInactive || child.m_ActiveSelf, includeInactive, result, firstOnly))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
