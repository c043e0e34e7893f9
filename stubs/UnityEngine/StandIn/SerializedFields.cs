// Stand-in for the Unity engine: which fields Unity would serialize (internal), shared by
// Instantiate and Resources.Load. A field is serialized when it is an instance field of the class or
// a base class, public or marked [SerializeField], not [NonSerialized], not readonly, and of a
// serializable type.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
    internal static class SerializedFields
    {
        private const BindingFlags DeclaredInstance =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, bool> s_Serializable = new Dictionary<Type, bool>();
        private static readonly Dictionary<Type, bool> s_PlainValues = new Dictionary<Type, bool>();

        /// <summary>
        /// The serialized fields of the type, base classes first.
        /// </summary>
        internal static FieldInfo[] Get(Type type)
        {
            if (s_Fields.TryGetValue(type, out FieldInfo[] cached))
            {
                return cached;
            }

            List<Type> chain = new List<Type>();
            for (Type current = type; current != null && current != typeof(object) && current != typeof(ValueType); current = current.BaseType)
            {
                chain.Insert(0, current);
            }

            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (Type declaring in chain)
            {
                foreach (FieldInfo field in declaring.GetFields(DeclaredInstance))
                {
                    if (field.IsInitOnly || field.IsLiteral || field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }

                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), false))
                    {
                        continue;
                    }

                    if (IsSerializableType(field.FieldType))
                    {
                        fields.Add(field);
                    }
                }
            }

            FieldInfo[] result = fields.ToArray();
            s_Fields[type] = result;
            return result;
        }

        /// <summary>
        /// Primitives, strings, enums, engine objects, UnityEvents, one-dimensional arrays and
        /// List&lt;T&gt; of those (not nested), and [Serializable] classes and structs of the game or
        /// the engine (not System types, not delegates).
        /// </summary>
        internal static bool IsSerializableType(Type type)
        {
            if (s_Serializable.TryGetValue(type, out bool known))
            {
                return known;
            }

            bool result;
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal))
            {
                result = true;
            }
            else if (typeof(Object).IsAssignableFrom(type) || typeof(IPersistentListenerHolder).IsAssignableFrom(type))
            {
                result = true;
            }
            else if (type.IsArray)
            {
                Type element = type.GetElementType();
                result = type.GetArrayRank() == 1 && !IsCollection(element) && IsSerializableType(element);
            }
            else if (IsList(type))
            {
                Type element = type.GetGenericArguments()[0];
                result = !IsCollection(element) && IsSerializableType(element);
            }
            else
            {
                result = type.IsDefined(typeof(SerializableAttribute), false)
                    && !type.IsAbstract
                    && !type.IsGenericTypeDefinition
                    && !typeof(Delegate).IsAssignableFrom(type)
                    && (type.Namespace == null || (type.Namespace != "System" && !type.Namespace.StartsWith("System.", StringComparison.Ordinal)));
            }

            s_Serializable[type] = result;
            return result;
        }

        internal static bool IsList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }

        private static bool IsCollection(Type type)
        {
            return type.IsArray || IsList(type);
        }

        /// <summary>
        /// A value type whose serialized fields hold only primitives, enums and other plain value
        /// types (Color, Vector2, ...): copying the value copies everything.
        /// </summary>
        internal static bool IsPlainValueType(Type type)
        {
            if (s_PlainValues.TryGetValue(type, out bool known))
            {
                return known;
            }

            bool result = true;
            if (!type.IsPrimitive && !type.IsEnum)
            {
                if (!type.IsValueType)
                {
                    result = false;
                }
                else
                {
                    s_PlainValues[type] = true; // guards against self-reference while computing
                    foreach (FieldInfo field in Get(type))
                    {
                        if (!IsPlainValueType(field.FieldType))
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }

            s_PlainValues[type] = result;
            return result;
        }
    }
}
