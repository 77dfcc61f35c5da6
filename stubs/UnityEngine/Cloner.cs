// Stands in for Unity's object copying behind Instantiate: the tree, its components and their serialized state.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static GameObject Clone(GameObject source, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject root = Shell(source, null, map, sources);
            root.name = source.name + "(Clone)";
            foreach (Component component in sources)
            {
                CopyFields(component, map[component], map);
            }
            root.transform.SetParent(parent, false);
            if (placed)
            {
                root.transform.position = position;
                root.transform.rotation = rotation;
            }
            root.SetActive(source.activeSelf);
            return root;
        }

        private static GameObject Shell(GameObject source, Transform parent, Dictionary<object, object> map, List<Component> sources)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, activeFlag = parent != null && source.activeSelf };
            Transform from = source.transform;
            if (from is RectTransform rect)
            {
                copy.transform.ReplaceWith(new RectTransform { sizeDelta = rect.sizeDelta });
            }
            Transform to = copy.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            to.SetParent(parent, false);
            map[source] = copy;
            map[from] = to;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    Component made = (Component)Activator.CreateInstance(component.GetType(), true);
                    if (made is Behaviour behaviour)
                    {
                        behaviour.enabledFlag = ((Behaviour)component).enabledFlag;
                    }
                    copy.Add(made);
                    map[component] = made;
                    sources.Add(component);
                }
            }
            foreach (Transform child in from.children)
            {
                Shell(child.gameObject, to, map, sources);
            }
            return copy;
        }

        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                // Every instance field is copied, private and [NonSerialized] ones included.
                // Unity's Instantiate copies only public or [SerializeField] fields that are not
                // [NonSerialized].
                foreach (FieldInfo field in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object value = field.GetValue(from);
                    if (value == null || Copyable(value.GetType()))
                    {
                        field.SetValue(to, Copy(value, map));
                    }
                }
            }
        }

        private static bool Copyable(Type t)
        {
            // Non-array reference types from the core library, such as List<T>, fail this test and
            // stay uncopied, while Unity's Instantiate copies List<T> fields.
            return !typeof(Delegate).IsAssignableFrom(t) && (t.IsValueType || t == typeof(string) || t.IsArray || typeof(Object).IsAssignableFrom(t)
                || t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false));
        }

        private static object Copy(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType || !Copyable(value.GetType()))
            {
                return value;
            }
            if (map.TryGetValue(value, out object done) || value is Object)
            {
                return done ?? value;
            }
            if (value is UnityEvent unityEvent)
            {
                UnityEvent copy = new UnityEvent();
                map[value] = copy;
                // Runtime listeners are copied and rebound to cloned targets, whereas Unity's
                // Instantiate keeps only the persistent listeners set in the inspector.
                foreach (UnityAction action in unityEvent.listeners)
                {
                    copy.AddListener(action.Target != null && map.TryGetValue(action.Target, out object target)
                        ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, action.Method)
                        : action);
                }
                return copy;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                map[value] = copy;
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Copy(array.GetValue(i), map), i);
                }
                return copy;
            }
            // A plain object reached twice stays shared in the copy, whereas Unity, without
            // [SerializeReference], gives each field its own copy.
            object made = RuntimeHelpers.GetUninitializedObject(value.GetType());
            map[value] = made;
            CopyFields(value, made, map);
            return made;
        }
    }
}
