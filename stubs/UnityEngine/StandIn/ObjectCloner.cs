// Stand-in for the Unity engine: Instantiate (internal), a copy made the way Unity's serializer makes
// it. Every component of the copy is created with Activator (so field initializers and constructors
// run), then its serialized fields are copied: lists, arrays and [Serializable] objects are deep-copied,
// an engine-object reference into the copied hierarchy is re-pointed to its copy (one pointing outside
// is kept), and a UnityEvent keeps only its persistent listeners, re-pointed the same way.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine.StandIn
{
    internal static class ObjectCloner
    {
        private const int MaxDepth = 10;

        internal static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }

            GameObject source = original as GameObject;
            if (source is null && original is Component component)
            {
                source = component.m_GameObject;
            }

            if (source is null)
            {
                return (T)CloneAsset(original);
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyStructure(source, map);
            copy.name = source.name + "(Clone)";

            Func<Object, Object> remap = target => map.TryGetValue(target, out Object mapped) ? mapped : target;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, remap, 0);
                }
            }

            // Attached last, so that Awake and OnEnable see every copied field.
            if (parent is not null)
            {
                copy.m_Parent = parent.m_GameObject;
                parent.m_GameObject.m_Children.Add(copy);
            }

            Lifecycle.SyncHierarchy(copy);
            return (T)map[original];
        }

        /// <summary>
        /// Creates the objects and components of the copy (no message is sent yet).
        /// </summary>
        private static GameObject CopyStructure(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = GameObject.CreateForClone(source.name, source.m_Transform.GetType(), source.m_ActiveSelf);
            map[source] = copy;
            map[source.m_Transform] = copy.m_Transform;
            foreach (Component component in source.m_Components)
            {
                if (ReferenceEquals(component, source.m_Transform) || component.m_Destroyed)
                {
                    continue;
                }

                Component componentCopy = (Component)Activator.CreateInstance(component.GetType(), true);
                Lifecycle.Attach(copy, componentCopy);
                map[component] = componentCopy;
            }

            foreach (GameObject child in source.m_Children)
            {
                GameObject childCopy = CopyStructure(child, map);
                childCopy.m_Parent = copy;
                copy.m_Children.Add(childCopy);
            }

            return copy;
        }

        private static Object CloneAsset(Object original)
        {
            Object copy;
            if (original is Material material)
            {
                copy = new Material(material);
            }
            else
            {
                copy = (Object)CreateInstance(original.GetType());
                CopyFields(original, copy, target => target, 0);
            }

            copy.name = original.name + "(Clone)";
            return copy;
        }

        private static void CopyFields(object source, object target, Func<Object, Object> remap, int depth)
        {
            foreach (FieldInfo field in SerializedFields.Get(source.GetType()))
            {
                field.SetValue(target, CopyValue(field.GetValue(source), remap, depth));
            }
        }

        private static object CopyValue(object value, Func<Object, Object> remap, int depth)
        {
            if (value == null)
            {
                return null;
            }

            if (value is Object engineObject)
            {
                return remap(engineObject);
            }

            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is decimal)
            {
                return value;
            }

            if (value is IPersistentListenerHolder holder)
            {
                return holder.CloneWithPersistentListeners(remap);
            }

            if (value is Array array)
            {
                Array arrayCopy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    arrayCopy.SetValue(CopyValue(array.GetValue(i), remap, depth), i);
                }

                return arrayCopy;
            }

            if (SerializedFields.IsList(type))
            {
                IList list = (IList)value;
                IList listCopy = (IList)Activator.CreateInstance(type);
                foreach (object item in list)
                {
                    listCopy.Add(CopyValue(item, remap, depth));
                }

                return listCopy;
            }

            if (type.IsValueType)
            {
                if (SerializedFields.IsPlainValueType(type))
                {
                    return value;
                }

                // value is a fresh box (FieldInfo.GetValue copies), so it can be filled in place.
                foreach (FieldInfo field in SerializedFields.Get(type))
                {
                    field.SetValue(value, CopyValue(field.GetValue(value), remap, depth + 1));
                }

                return value;
            }

            if (depth >= MaxDepth || !SerializedFields.IsSerializableType(type))
            {
                return null;
            }

            object copy = CreateInstance(type);
            CopyFields(value, copy, remap, depth + 1);
            return copy;
        }

        /// <summary>
        /// With the parameterless constructor (public or not) when there is one, like Unity.
        /// </summary>
        internal static object CreateInstance(Type type)
        {
            ConstructorInfo constructor = type.GetConstructor(
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (constructor != null || type.IsValueType)
            {
                return Activator.CreateInstance(type, true);
            }

            return RuntimeHelpers.GetUninitializedObject(type);
        }
    }
}
