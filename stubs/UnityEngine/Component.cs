// Stand-in for the Unity engine: UnityEngine.Component and UnityEngine.Behaviour (only what the game calls).
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectRef;

        public GameObject gameObject => gameObjectRef;

        public Transform transform => gameObjectRef?.transform;

        public override string name
        {
            get => gameObjectRef?.name;
            set => gameObjectRef.name = value;
        }

        public T GetComponent<T>() => gameObjectRef.GetComponent<T>();

        public T[] GetComponents<T>() => gameObjectRef.GetComponents<T>();

        public T GetComponentInChildren<T>() => gameObjectRef.GetComponentsInChildren<T>(false).FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => gameObjectRef.GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObjectRef.GetComponentsInChildren<T>(includeInactive);

        // Destroy(component): OnDisable, OnDestroy, then it leaves its GameObject.
        internal override void DestroyNow()
        {
            if (destroyed)
                return;
            // In this stub, destroying a Transform destroys its whole GameObject, whereas Unity
            // refuses to destroy a Transform, logs an error and leaves the object.
            if (this is Transform)
            {
                gameObjectRef.DestroyNow();
                return;
            }
            Activation.Disable(this);
            Dispose();
        }

        internal void Dispose()
        {
            if (destroyed)
                return;
            if (this is Behaviour b && b.awoken)
                Lifecycle.Call(this, "OnDestroy");
            if (this is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                Frames.Unregister(mb);
            }
            destroyed = true;
            if (!(this is Transform))
                gameObjectRef.components.RemoveAll(c => ReferenceEquals(c, this)); // by reference: destroyed Objects all equal null
        }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        private bool m_Enabled = true;
        internal bool awoken;
        internal bool onEnableCalled;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                if (gameObject == null || !gameObject.activeInHierarchy)
                    return;
                if (value)
                    Activation.Wake(this);
                else if (onEnableCalled)
                {
                    onEnableCalled = false;
                    Lifecycle.Call(this, "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled => m_Enabled && !destroyed && gameObject != null && gameObject.activeInHierarchy;
    }
}
