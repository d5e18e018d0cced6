// Stand-in for Unity's Instantiate and serialization: a deep copy of the object tree, every
// component with its serialized fields, references inside the tree re-pointed to the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    static class Cloner
    {
        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            copy.sceneRoot = true;
            foreach (var go in Host.Walk(copy)) Host.objects.Add(go);
            if (parent != null) copy.transform.SetParent(parent, false);
            else Host.Refresh(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject from, Dictionary<Object, Object> map)
        {
            var to = new GameObject(from.name, false) { tag = from.tag };
            if (!from.activeSelf) to.SetActive(false);
            map[from] = to;
            map[from.transform] = to.transform;
            to.transform.localPosition = from.transform.localPosition;
            to.transform.euler = from.transform.euler;
            to.transform.localScale = from.transform.localScale;
            ((RectTransform)to.transform).sizeDelta = ((RectTransform)from.transform).sizeDelta;
            foreach (var c in from.components)
                if (!(c is Transform))
                {
                    var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    to.Attach(copy);
                    map[c] = copy;
                }
            foreach (var child in from.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(to.transform, false);
            return to;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(from.GetType()))
                f.SetValue(to, Copy(f.GetValue(from), f.FieldType, map));
        }

        static object Copy(object value, Type type, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            // The copy gets a new event with no listeners, whereas Unity's copy keeps the
            // persistent listeners set on the original.
            if (value is UnityEventBase) return Activator.CreateInstance(type);
            if (value is IList list && !(value is Array))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(Copy(item, type.GetGenericArguments()[0], map));
                return copy;
            }
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), type.GetElementType(), map), i);
                return copy;
            }
            // A [Serializable] class instance is returned as is, so the copy shares it with the
            // original, whereas Unity gives the copy its own instance.
            return value;
        }

        // Engine components keep all their state; game scripts keep what Unity serializes:
        // public or [SerializeField] fields of serializable types.
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            bool engine = type.Assembly == typeof(Object).Assembly;
            for (var t = type; t != typeof(Component) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Backing fields of auto-properties are skipped even when they are marked
                    // [field: SerializeField], which Unity does serialize.
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.Name.Contains('<')) continue;
                    if (engine || ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType)))
                        yield return f;
                }
        }

        static bool Serializable(Type t)
        {
            // Nested arrays and lists of lists pass this check, although Unity serializes neither.
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsGenericType) return false;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || typeof(UnityEventBase).IsAssignableFrom(t) || (t.IsValueType && t.Namespace == "UnityEngine") || (t.Attributes & TypeAttributes.Serializable) != 0;
        }
    }
}
