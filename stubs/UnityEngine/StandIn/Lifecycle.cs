// Stand-in for the Unity engine: the object registry and the life cycle of objects and scripts
// (internal): activation, re-parenting, destruction, DontDestroyOnLoad and the object queries.
using System;
using System.Collections.Generic;

namespace UnityEngine.StandIn
{
    internal static class Lifecycle
    {
        /// <summary>Every GameObject not yet destroyed, in creation order (compacted lazily).</summary>
        private static readonly List<GameObject> s_GameObjects = new List<GameObject>();

        /// <summary>Every script not yet destroyed, in creation order (compacted lazily).</summary>
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();

        private static readonly List<Object> s_DestroyQueue = new List<Object>();
        private static bool s_NeedsCompaction;

        internal static void RegisterGameObject(GameObject gameObject)
        {
            s_GameObjects.Add(gameObject);
        }

        /// <summary>
        /// Attaches a new component without sending any message.
        /// </summary>
        internal static void Attach(GameObject gameObject, Component component)
        {
            component.m_GameObject = gameObject;
            gameObject.m_Components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                s_Behaviours.Add(behaviour);
            }
        }

        internal static MonoBehaviour[] SnapshotBehaviours()
        {
            return s_Behaviours.ToArray();
        }

        internal static List<GameObject> LiveRoots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject gameObject in s_GameObjects)
            {
                if (!gameObject.m_Destroyed && gameObject.m_Parent is null)
                {
                    roots.Add(gameObject);
                }
            }

            return roots;
        }

        internal static RectTransform ReplaceTransformWithRectTransform(GameObject gameObject)
        {
            Transform old = gameObject.m_Transform;
            RectTransform rect = new RectTransform();
            rect.localPosition = old.localPosition;
            rect.localScale = old.localScale;
            rect.LocalEulerAngles = old.LocalEulerAngles;
            rect.m_GameObject = gameObject;
            gameObject.m_Components[gameObject.m_Components.IndexOf(old)] = rect;
            gameObject.m_Transform = rect;
            old.m_Destroyed = true;
            return rect;
        }

        // ----- activation -----

        internal static void SetActive(GameObject gameObject, bool value)
        {
            if (gameObject.m_Destroyed || gameObject.m_ActiveSelf == value)
            {
                return;
            }

            bool before = gameObject.activeInHierarchy;
            gameObject.m_ActiveSelf = value;
            if (before != gameObject.activeInHierarchy)
            {
                SyncHierarchy(gameObject);
            }
        }

        internal static void SetParent(GameObject child, GameObject newParent, bool worldPositionStays)
        {
            if (child.m_Destroyed)
            {
                return;
            }

            for (GameObject ancestor = newParent; ancestor is not null; ancestor = ancestor.m_Parent)
            {
                if (ReferenceEquals(ancestor, child))
                {
                    Debug.LogError("SetParent: '" + child.name + "' cannot become a child of itself or of its descendant.");
                    return;
                }
            }

            if (ReferenceEquals(child.m_Parent, newParent))
            {
                return;
            }

            Transform transform = child.m_Transform;
            Vector3 worldPosition = transform.position;
            Vector3 worldScale = transform.lossyScale;
            bool before = child.activeInHierarchy;

            if (child.m_Parent is not null)
            {
                child.m_Parent.m_Children.Remove(child);
            }

            child.m_Parent = newParent;
            if (newParent is not null)
            {
                newParent.m_Children.Add(child);
            }

            // Only world position and scale are kept here, and the parent's rotation is ignored,
            // unlike Unity, which also keeps the world rotation; a zero parent scale on an axis
            // gives 0 on that axis.
            if (worldPositionStays)
            {
                Transform parentTransform = newParent is null ? null : newParent.m_Transform;
                Vector3 parentPosition = parentTransform is null ? Vector3.zero : parentTransform.position;
                Vector3 parentScale = parentTransform is null ? Vector3.one : parentTransform.lossyScale;
                transform.localPosition = Divide(worldPosition - parentPosition, parentScale);
                transform.localScale = Divide(worldScale, parentScale);
            }

            if (before != child.activeInHierarchy)
            {
                SyncHierarchy(child);
            }
        }

        private static Vector3 Divide(Vector3 value, Vector3 by)
        {
            return new Vector3(
                by.x == 0f ? 0f : value.x / by.x,
                by.y == 0f ? 0f : value.y / by.y,
                by.z == 0f ? 0f : value.z / by.z);
        }

        /// <summary>
        /// Brings every script of the hierarchy in line with its object's activeInHierarchy,
        /// depth-first, each script in component order.
        /// </summary>
        internal static void SyncHierarchy(GameObject gameObject)
        {
            if (gameObject.m_Destroyed || gameObject.m_Dying)
            {
                return;
            }

            foreach (Component component in gameObject.m_Components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    SyncBehaviour(behaviour);
                }
            }

            foreach (GameObject child in gameObject.m_Children.ToArray())
            {
                if (ReferenceEquals(child.m_Parent, gameObject))
                {
                    SyncHierarchy(child);
                }
            }
        }

        /// <summary>
        /// Active in the hierarchy: Awake once, then OnEnable if enabled (OnDisable if it was
        /// disabled meanwhile). Inactive: OnDisable if it had OnEnable, and its coroutines stop.
        /// </summary>
        internal static void SyncBehaviour(MonoBehaviour behaviour)
        {
            GameObject gameObject = behaviour.m_GameObject;
            if (behaviour.m_Destroyed || behaviour.m_Dying || gameObject is null || gameObject.m_Dying)
            {
                return;
            }

            if (gameObject.activeInHierarchy)
            {
                if (!behaviour.m_Awakened)
                {
                    behaviour.m_Awakened = true;
                    MessageTable.Send(behaviour, MessageKind.Awake);
                }

                bool shouldBeEnabled = behaviour.enabled && gameObject.activeInHierarchy
                    && !behaviour.m_Destroyed && !behaviour.m_Dying;
                if (shouldBeEnabled && !behaviour.m_EnabledState)
                {
                    behaviour.m_EnabledState = true;
                    MessageTable.Send(behaviour, MessageKind.OnEnable);
                }
                else if (!shouldBeEnabled && behaviour.m_EnabledState && !behaviour.enabled)
                {
                    behaviour.m_EnabledState = false;
                    MessageTable.Send(behaviour, MessageKind.OnDisable);
                }
            }
            else
            {
                if (behaviour.m_EnabledState)
                {
                    behaviour.m_EnabledState = false;
                    MessageTable.Send(behaviour, MessageKind.OnDisable);
                }

                CoroutineScheduler.StopAll(behaviour);
            }
        }

        // ----- destruction -----

        internal static void QueueDestroy(Object obj)
        {
            if (obj is null || obj.m_Destroyed || obj.m_DestroyQueued)
            {
                return;
            }

            if (obj is Transform)
            {
                Debug.LogError("Destroying the Transform of '" + obj.name + "' is not allowed; destroy the GameObject instead.");
                return;
            }

            obj.m_DestroyQueued = true;
            s_DestroyQueue.Add(obj);
        }

        /// <summary>
        /// Destroys everything queued, including what OnDisable/OnDestroy queue meanwhile.
        /// </summary>
        internal static void ProcessDestroyQueue()
        {
            while (s_DestroyQueue.Count > 0)
            {
                Object[] batch = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                foreach (Object obj in batch)
                {
                    DestroyNow(obj);
                }
            }

            Compact();
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed || obj.m_Dying)
            {
                return;
            }

            if (obj is GameObject gameObject)
            {
                DestroyGameObject(gameObject);
            }
            else if (obj is Component component)
            {
                DestroyComponent(component);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        /// <summary>
        /// OnDisable for every enabled script of the hierarchy, then OnDestroy for every script that
        /// had Awake; then the hierarchy leaves its parent and everything in it equals null.
        /// </summary>
        private static void DestroyGameObject(GameObject root)
        {
            List<GameObject> all = new List<GameObject>();
            CollectHierarchy(root, all);
            foreach (GameObject gameObject in all)
            {
                gameObject.m_Dying = true;
            }

            foreach (GameObject gameObject in all)
            {
                foreach (Component component in gameObject.m_Components.ToArray())
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        CoroutineScheduler.StopAll(behaviour);
                        if (behaviour.m_EnabledState)
                        {
                            behaviour.m_EnabledState = false;
                            MessageTable.Send(behaviour, MessageKind.OnDisable);
                        }
                    }
                }
            }

            foreach (GameObject gameObject in all)
            {
                foreach (Component component in gameObject.m_Components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && behaviour.m_Awakened)
                    {
                        CoroutineScheduler.StopAll(behaviour);
                        MessageTable.Send(behaviour, MessageKind.OnDestroy);
                    }
                }
            }

            if (root.m_Parent is not null)
            {
                root.m_Parent.m_Children.Remove(root);
            }

            foreach (GameObject gameObject in all)
            {
                foreach (Component component in gameObject.m_Components)
                {
                    component.m_Destroyed = true;
                }

                gameObject.m_Destroyed = true;
            }

            s_NeedsCompaction = true;
        }

        private static void CollectHierarchy(GameObject gameObject, List<GameObject> into)
        {
            into.Add(gameObject);
            foreach (GameObject child in gameObject.m_Children)
            {
                CollectHierarchy(child, into);
            }
        }

        private static void DestroyComponent(Component component)
        {
            component.m_Dying = true;
            if (component is MonoBehaviour behaviour)
            {
                CoroutineScheduler.StopAll(behaviour);
                if (behaviour.m_EnabledState)
                {
                    behaviour.m_EnabledState = false;
                    MessageTable.Send(behaviour, MessageKind.OnDisable);
                }

                if (behaviour.m_Awakened)
                {
                    MessageTable.Send(behaviour, MessageKind.OnDestroy);
                }

                CoroutineScheduler.StopAll(behaviour);
            }

            if (component.m_GameObject is not null)
            {
                component.m_GameObject.m_Components.Remove(component);
            }

            component.m_Destroyed = true;
            s_NeedsCompaction = true;
        }

        private static void Compact()
        {
            if (!s_NeedsCompaction)
            {
                return;
            }

            s_GameObjects.RemoveAll(gameObject => gameObject.m_Destroyed);
            s_Behaviours.RemoveAll(behaviour => behaviour.m_Destroyed);
            s_NeedsCompaction = false;
        }

        /// <summary>
        /// Destroys at once every root hierarchy, or only those not marked DontDestroyOnLoad.
        /// </summary>
        internal static void DestroyRoots(bool includeDontDestroyOnLoad)
        {
            foreach (GameObject root in LiveRoots())
            {
                if (includeDontDestroyOnLoad || !root.m_DontDestroyOnLoad)
                {
                    DestroyNow(root);
                }
            }

            Compact();
        }

        /// <summary>
        /// For Reset: destroys everything still queued, then forgets every object.
        /// </summary>
        internal static void Clear()
        {
            ProcessDestroyQueue();
            s_DestroyQueue.Clear();
            s_GameObjects.Clear();
            s_Behaviours.Clear();
            s_NeedsCompaction = false;
        }

        internal static void MarkDontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject;
            if (gameObject is null && target is Component component)
            {
                gameObject = component.m_GameObject;
            }

            if (gameObject is null || gameObject.m_Destroyed)
            {
                return;
            }

            // For a child object this stub silently marks its root, whereas Unity's
            // DontDestroyOnLoad applies only to root objects and logs a warning otherwise.
            while (gameObject.m_Parent is not null)
            {
                gameObject = gameObject.m_Parent;
            }

            gameObject.m_DontDestroyOnLoad = true;
        }

        // ----- queries -----

        internal static T[] FindObjects<T>(bool firstOnly) where T : Object
        {
            List<T> result = new List<T>();
            foreach (GameObject gameObject in s_GameObjects)
            {
                if (gameObject.m_Destroyed || !gameObject.activeInHierarchy)
                {
                    continue;
                }

                if (gameObject is T matchingObject)
                {
                    result.Add(matchingObject);
                }

                foreach (Component component in gameObject.m_Components)
                {
                    if (component is T match && !(component is Behaviour behaviour && !behaviour.enabled))
                    {
                        result.Add(match);
                    }
                }

                if (firstOnly && result.Count > 0)
                {
                    break;
                }
            }

            return result.ToArray();
        }

        internal static void InvokeOnAllBehaviours(MessageKind kind)
        {
            foreach (MonoBehaviour behaviour in SnapshotBehaviours())
            {
                if (!behaviour.m_Destroyed)
                {
                    MessageTable.Send(behaviour, kind);
                }
            }
        }
    }
}
