/*
 * Base for components that bind one key to an action on an InputListener.
 */
using UnityEngine;
using Vellezo.Dorvevan.Interface.UInput;

namespace Vellezo.Dorvevan.Interface.UInput.Triggers {
public abstract class KeyTrigger : MonoBehaviour, IKeyTrigger {
    [SerializeField, Tooltip("The listener for this trigger")]
    protected InputListener listener;

    // provided by the subclasses
    protected KeyCode keyCode;

    private bool started;

    public abstract void Trigger();

    protected bool Started {
        get { return started; }
    }

    protected virtual void Awake() {
        started = false;
    }

    protected virtual void OnEnable() {
        // Unity calls Awake, then OnEnable, then Start, so the flag keeps the first OnEnable from
        // registering. Start registers once, and later enable and disable cycles register and
        // unregister.
        if (started)
            RegisterKey(keyCode);
    }

    protected virtual void OnDisable() {
        if (started)
            UnregisterKey(keyCode);
    }

    /// <summary>
    /// Both helpers use the keyCode field; their parameter is not read.
    /// </summary>
    protected void RegisterKey(KeyCode key) {
        listener.RegisterKey(this, keyCode);
    }

    protected void UnregisterKey(KeyCode key) {
        listener.UnregisterKey(this, keyCode);
    }

    private void Start() {
        started = true;
        // By now the subclass Awake has set keyCode.
        RegisterKey(keyCode);
    }
}
}
