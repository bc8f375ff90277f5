// Stand-in for the Unity engine: UnityEngine.GameObject (only what the game calls).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private static readonly List<GameObject> live = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        private bool destroying;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            scene = SceneManager.GetActiveScene();
            // Every object gets a RectTransform as its transform, where Unity gives a plain
            // GameObject a Transform, so code that checks for a RectTransform finds one on every
            // object here.
            components.Add(new RectTransform { gameObjectRef = this });
            live.Add(this);
        }

        internal static IEnumerable<GameObject> All() => live.ToArray();

        public Transform transform => (Transform)components[0];

        public string tag { get; set; }

        public int layer { get; set; }

        public Scene scene { get; internal set; }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// The tag is not checked against any defined list: an unknown tag gives null here, where
        /// Unity throws a UnityException.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            live.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);

        /// <summary>
        /// Only the whole name is compared, so a name containing slashes is not treated as a path
        /// down the hierarchy as Unity does.
        /// </summary>
        public static GameObject Find(string name) =>
            live.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            bool wasActive = activeInHierarchy;
            active = value;
            Activation.Changed(this, wasActive);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            // Only the first type named by each RequireComponent is added; Unity also adds the
            // second and third types the attribute can name.
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                var required = require.m_Type0;
                if (required != null && !required.IsAbstract && typeof(Component).IsAssignableFrom(required) && GetComponent(required) == null)
                    AddComponent(required);
            }
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObjectRef = this;
            components.Add(component);
            if (component is MonoBehaviour mb)
                Frames.Register(mb);
            if (activeInHierarchy)
                Activation.Wake(component);
            return component;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

        public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();

        // Calls the method of that name taking one argument on each of the object's behaviours.
        public void SendMessage(string methodName, object value)
        {
            foreach (var mb in GetComponents<MonoBehaviour>())
                Lifecycle.Send(mb, methodName, value);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            Hierarchy().Where(go => includeInactive || go.activeInHierarchy).SelectMany(go => go.GetComponents<T>()).ToArray();

        // This object and all its descendants, depth first.
        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var go in child.gameObject.Hierarchy())
                    yield return go;
        }

        internal override void DestroyNow()
        {
            if (destroyed || destroying)
                return;
            destroying = true;
            var all = Hierarchy().ToList();
            foreach (var go in all)
                foreach (var c in go.components.ToArray())
                    Activation.Disable(c);
            transform.parent?.children.Remove(transform);
            foreach (var go in all)
                foreach (var c in go.components.ToArray())
                    c.Dispose();
            foreach (var go in all)
            {
                go.destroyed = true;
                live.Remove(go);
            }
        }
    }

    // Awake/OnEnable/OnDisable as Unity calls them when objects are activated and deactivated.
    internal static class Activation
    {
        internal static void Wake(Component c)
        {
            if (c is not Behaviour b)
                return;
            if (!b.awoken)
            {
                b.awoken = true;
                Lifecycle.Call(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy && !b.onEnableCalled)
            {
                b.onEnableCalled = true;
                Lifecycle.Call(b, "OnEnable");
            }
        }

        internal static void Disable(Component c)
        {
            if (c is Behaviour b && b.onEnableCalled)
            {
                b.onEnableCalled = false;
                Lifecycle.Call(b, "OnDisable");
            }
            if (c is MonoBehaviour mb)
                mb.StopAllCoroutines();
        }

        // Called after root's active state or parent changed; wasActive is its activeInHierarchy before.
        internal static void Changed(GameObject root, bool wasActive)
        {
            bool nowActive = root.activeInHierarchy;
            if (wasActive == nowActive)
                return;
            foreach (var go in root.Hierarchy().ToList())
            {
                if (go != root && !IsActiveBelow(go, root))
                    continue;
                foreach (var c in go.components.ToArray())
                {
                    if (nowActive)
                    {
                        if (go.activeInHierarchy)
                            Wake(c);
                    }
                    else
                        Disable(c);
                }
            }
        }

        private static bool IsActiveBelow(GameObject go, GameObject root)
        {
            for (var t = go.transform; t != null && t.gameObject != root; t = t.parent)
                if (!t.gameObject.activeSelf)
                    return false;
            return true;
        }
    }
}
