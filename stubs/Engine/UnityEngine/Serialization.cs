// Part of the Unity stand-in: a new component's serialized fields get the values Unity's serializer gives them,
// so a serialized array, list or string is empty rather than null, and a serializable class is made; and a copy
// gets what Unity's serializer carries over (an engine component all its state, a script its serialized fields).
namespace UnityEngine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;

    internal static class Serialization
    {
        internal static void FillDefaults(object target)
        {
            for (var type = target.GetType(); type != null && type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(field) || field.GetValue(target) != null) continue;
                    var value = DefaultFor(field.FieldType);
                    if (value != null) field.SetValue(target, value);
                }
            }
        }

        /// <summary>Gives the copy the serialized fields of the original (every field of an engine component, whose state
        /// the engine serializes), each with lists and serializable classes of its own and the Objects that map names
        /// (those of the copied hierarchy) replaced by their copies; other fields keep what the copy's initializers gave.</summary>
        internal static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            bool native = from is Component && !(from is MonoBehaviour);
            for (var type = from.GetType(); type != null && type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(field, native) && IsSerializable(field.FieldType)) field.SetValue(to, Copy(field.GetValue(from), map));
                }
            }
        }

        private static object Copy(object value, Dictionary<object, object> map)
        {
            object mapped;
            var type = value?.GetType();
            if (value == null || value is string || type.IsPrimitive || type.IsEnum || (type.IsValueType && type.Namespace == "UnityEngine")) return value;
            if (value is Object) return map.TryGetValue(value, out mapped) ? mapped : value;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Copy(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(Copy(item, map));
                return copy;
            }
            var made = Activator.CreateInstance(type, true);
            CopyFields(value, made, map);
            return made;
        }

        /// <summary>What Unity serializes: primitives, enums, strings, Objects, its value types, serializable classes and
        /// structs of the scripts and plug-ins, and arrays and lists of those.</summary>
        private static bool IsSerializable(Type type)
        {
            if (type.IsArray) return type.GetArrayRank() == 1 && IsSerializable(type.GetElementType());
            if (type.IsGenericType) return type.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(type.GetGenericArguments()[0]);
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type) || (type.IsValueType && type.Namespace == "UnityEngine")
                || (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type) && !(type.Namespace ?? "").StartsWith("System"));
        }

        private static bool IsSerialized(FieldInfo field, bool native = false)
        {
            if (field.IsInitOnly || field.IsLiteral || field.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return native || field.IsPublic || field.IsDefined(typeof(SerializeField), false);
        }

        private static object DefaultFor(Type type)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray && type.GetArrayRank() == 1) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>)) return Activator.CreateInstance(type);
            if (type.IsClass && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type) && !type.IsAbstract
                && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null && !typeof(IEnumerable).IsAssignableFrom(type))
            {
                return Activator.CreateInstance(type);
            }
            return null;
        }
    }
}
