// Stand-in for the Unity engine: finds and sends script messages (internal). A message is the
// parameterless instance method of that name on the most-derived class that declares one, whatever
// its access: a private Update of a base class is not called when a subclass declares its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
    internal static class MessageTable
    {
        private const BindingFlags DeclaredInstance =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly string[] s_Names = Enum.GetNames(typeof(MessageKind));
        private static readonly Dictionary<Type, MethodInfo[]> s_Cache = new Dictionary<Type, MethodInfo[]>();

        internal static bool Has(MonoBehaviour behaviour, MessageKind kind)
        {
            return Get(behaviour.GetType())[(int)kind] != null;
        }

        /// <summary>
        /// Calls the message if the script has it. An exception is logged and the engine goes on,
        /// like Unity. A message that returns an IEnumerator runs as a coroutine.
        /// </summary>
        internal static void Send(MonoBehaviour behaviour, MessageKind kind)
        {
            MethodInfo method = Get(behaviour.GetType())[(int)kind];
            if (method == null)
            {
                return;
            }

            object result;
            try
            {
                result = method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception exception)
            {
                Debug.LogExceptionInternal(exception);
                return;
            }

            if (result is IEnumerator routine)
            {
                behaviour.StartCoroutine(routine);
            }
        }

        private static MethodInfo[] Get(Type type)
        {
            if (!s_Cache.TryGetValue(type, out MethodInfo[] methods))
            {
                methods = new MethodInfo[s_Names.Length];
                for (int i = 0; i < s_Names.Length; i++)
                {
                    methods[i] = Find(type, s_Names[i]);
                }

                s_Cache[type] = methods;
            }

            return methods;
        }

        private static MethodInfo Find(Type type, string name)
        {
            for (Type current = type; current != null && current != typeof(MonoBehaviour); current = current.BaseType)
            {
                MethodInfo method = current.GetMethod(name, DeclaredInstance, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    return method;
                }
            }

            return null;
        }
    }
}
