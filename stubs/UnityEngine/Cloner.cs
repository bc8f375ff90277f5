// Stand-in for the Unity engine: the copying behind Object.Instantiate. A copy of a GameObject gets copies of
// its children and components; each component's serialized fields are copied as Unity copies them (the
// stand-in's own components: all their fields, events left empty), and references into the original's
// hierarchy point at the copy's counterparts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const int MaxDepth = 10;

        internal static Object Clone(GameObject original, Transform parent, Component wanted = null)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component original, Component copy)>();
            GameObject root = CopyHierarchy(original, map, pairs);
            root.name = original.name + "(Clone)";
            foreach (var (source, copy) in pairs)
                CopyFields(source, copy, map);
            if (parent != null)
            {
                foreach (var go in root.Hierarchy())
                    go.scene = parent.gameObject.scene;
                root.transform.parentRef = parent;
                parent.children.Add(root.transform);
            }
            foreach (var go in root.Hierarchy())
                if (go.activeInHierarchy)
                    foreach (var c in go.components.ToArray())
                        Activation.Wake(c);
            return wanted == null ? root : map[wanted];
        }

        private static GameObject CopyHierarchy(GameObject original, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            Transform from = original.transform, to = copy.transform;
            map[from] = to;
            // Only the local position is copied, plus the anchors, size and pivot for a
            // RectTransform; Unity's Instantiate also copies the local rotation and scale.
            to.localPosition = from.localPosition;
            if (from is RectTransform rf && to is RectTransform rt)
            {
                rt.anchoredPosition = rf.anchoredPosition;
                rt.sizeDelta = rf.sizeDelta;
                rt.anchorMin = rf.anchorMin;
                rt.anchorMax = rf.anchorMax;
                rt.pivot = rf.pivot;
            }
            foreach (var component in original.components)
            {
                if (component is Transform)
                    continue;
                var clone = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.gameObjectRef = copy;
                copy.components.Add(clone);
                if (clone is MonoBehaviour mb)
                    Frames.Register(mb);
                map[component] = clone;
                pairs.Add((component, clone));
            }
            foreach (var child in original.transform.children)
            {
                var childCopy = CopyHierarchy(child.gameObject, map, pairs);
                childCopy.transform.parentRef = to;
                to.children.Add(childCopy.transform);
            }
            return copy;
        }

        private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            var enabled = typeof(Behaviour).GetField("m_Enabled", BindingFlags.Instance | BindingFlags.NonPublic);
            if (source is Behaviour)
                enabled.SetValue(copy, enabled.GetValue(source));
            foreach (var field in FieldsToCopy(source.GetType()))
                field.SetValue(copy, CopyValue(field.GetValue(source), map, 0));
        }

        // Serialized fields; the stand-in's own components (Text, Button...) keep their state in plain fields.
        private static IEnumerable<FieldInfo> FieldsToCopy(Type type)
        {
            for (var t = type; !SerializedFields.IsEngineBase(t); t = t.BaseType)
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t.Assembly == typeof(Object).Assembly ? !field.IsNotSerialized && !typeof(UnityEventBase).IsAssignableFrom(field.FieldType) : SerializedFields.IsSerialized(field))
                        yield return field;
                }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object obj:
                    return map.TryGetValue(obj, out var counterpart) ? counterpart : obj;
                case string _:
                    return value;
                case Array array:
                    var arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                        arrayCopy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list)
                        listCopy.Add(CopyValue(item, map, depth + 1));
                    return listCopy;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || depth > MaxDepth || !type.IsSerializable || typeof(Delegate).IsAssignableFrom(type))
                return value;
            // A [Serializable] class or struct: copied field by field.
            var copy = SerializedFields.Create(type);
            foreach (var field in SerializedFields.Of(type))
                field.SetValue(copy, CopyValue(field.GetValue(value), map, depth + 1));
            return copy;
        }
    }
}
