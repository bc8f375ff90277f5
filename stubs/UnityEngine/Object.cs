// Stand-in for the Unity engine: UnityEngine.Object (only what the game calls).
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int nextInstanceId = 1;
        private int instanceId = nextInstanceId++;
        private string objectName;

        internal bool destroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        public int GetInstanceID() => instanceId;

        public override string ToString() => (name ?? "") + " (" + GetType().FullName + ")";

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override int GetHashCode() => instanceId;

        private static bool IsNull(Object obj) => ReferenceEquals(obj, null) || obj.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);

        /// <summary>
        /// worldPositionStays is never passed on to the copy, so true and false give the same
        /// result here, while in Unity true keeps the original's world position under the new
        /// parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            switch ((Object)original)
            {
                case GameObject go:
                    return (T)(Object)Cloner.Clone(go, parent);
                case Component component:
                    return (T)(Object)Cloner.Clone(component.gameObject, parent, component);
                default:
                    var copy = (Object)((Object)original).MemberwiseClone();
                    copy.InitCopy();
                    copy.name = original.name + "(Clone)";
                    if (copy is ScriptableObject so)
                        Lifecycle.Call(so, "Awake", "OnEnable");
                    return (T)copy;
            }
        }

        internal void InitCopy()
        {
            instanceId = nextInstanceId++;
            destroyed = false;
        }

        /// <summary>
        /// Destruction happens at once here: the object is marked destroyed during the call and
        /// compares equal to null right after it, whereas Unity waits until the end of the current
        /// frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
                obj.DestroyNow();
        }

        internal virtual void DestroyNow()
        {
            if (destroyed)
                return;
            if (this is ScriptableObject)
                Lifecycle.Call(this, "OnDisable", "OnDestroy");
            destroyed = true;
        }
    }

    // Calls Unity's message methods (private or public, found by reflection) on an object.
    internal static class Lifecycle
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static MethodInfo Find(Type type, string method, int parameters = 0)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                var m = t.GetMethods(Flags | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == parameters);
                if (m != null)
                    return m;
            }
            return null;
        }

        internal static object Call(object target, params string[] methods)
        {
            object result = null;
            foreach (var method in methods)
            {
                var m = Find(target.GetType(), method);
                if (m == null)
                    continue;
                try
                {
                    result = m.Invoke(target, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                }
            }
            return result;
        }

        // A message with one argument, as OnTriggerEnter2D(Collider2D).
        internal static void Send(object target, string method, object argument)
        {
            try
            {
                Find(target.GetType(), method, 1)?.Invoke(target, new object[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }
    }
}
