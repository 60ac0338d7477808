// Part of the Unity stand-in: finds and calls the messages (Awake, Start, Update, OnEnable ...) by reflection,
// private ones too, as Unity does.
namespace UnityEngine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;

    internal static class Messages
    {
        private static readonly Dictionary<(Type, string), MethodInfo> Cache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            MethodInfo method;
            if (Cache.TryGetValue((type, name), out method)) return method;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                    {
                        method = m;
                        break;
                    }
                }
                if (method != null) break;
            }
            Cache[(type, name)] = method;
            return method;
        }

        /// <summary>Calls the message and returns what it returned; null when there is none.</summary>
        internal static object Call(object target, string name, object value)
        {
            var method = Find(target.GetType(), name);
            if (method == null) return null;
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        /// <summary>Calls the message, running it as a coroutine when it returns one; true when it exists.</summary>
        internal static bool Invoke(object target, string name, object value)
        {
            if (Find(target.GetType(), name) == null) return false;
            var result = Call(target, name, value);
            if (result is IEnumerator routine && target is MonoBehaviour mb && mb.isActiveAndEnabled) mb.StartCoroutine(routine);
            return true;
        }
    }
}
