/*
 * Maps key codes to triggers and, while listening, fires the trigger of a registered key pressed
 * this frame. Enabling and disabling report to the shared tracker, which decides which listener is
 * current and calls ListenForInput and StopListening on it. KeyTrigger components fill the map
 * through RegisterKey and UnregisterKey.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vellezo.Dorvevan.Interface.UInput.Triggers;

namespace Vellezo.Dorvevan.Interface.UInput {
public class InputListener : MonoBehaviour, IInputListener {
    private Dictionary<KeyCode, IKeyTrigger> registeredKeys;
    private bool listening;
    private bool stopRequested;

    public void ListenForInput() {
        if (!InputListenerTrackerLocator.Tracker.IsCurrent(this)) {
            Debug.LogError("This listener cannot be activated as it is not the current one");
            return;
        }
        // Clears a stop left over from earlier so the new coroutine can switch listening on.
        stopRequested = false;
        // Listening is switched on one frame later, so a key press in the frame of activation is
        // not also acted on here.
        StartCoroutine(ListenStartingFromNextFrame());
    }

    public void StopListening() {
        // Sets both flags so that a coroutine still waiting for its frame will not turn listening
        // back on.
        stopRequested = true;
        listening = false;
    }

    public void RegisterKey(IKeyTrigger keyTrigger, KeyCode keyCode) {
        // A duplicate only logs an error, and Dictionary.Add then throws for the existing key.
        if (registeredKeys.ContainsKey(keyCode))
            Debug.LogError("Trying to duplicate key in KeyLookup: " + keyCode.ToString());
        registeredKeys.Add(keyCode, keyTrigger);
    }

    public void UnregisterKey(IKeyTrigger keyTrigger, KeyCode keyCode) {
        // Removes by key alone; the trigger argument is not checked.
        registeredKeys.Remove(keyCode);
    }

    private void Awake() {
        registeredKeys = new Dictionary<KeyCode, IKeyTrigger>();
        listening = false;
        stopRequested = false;
    }

    private void OnEnable() {
        InputListenerTrackerLocator.Tracker.Activation(this);
    }

    private void OnDisable() {
        InputListenerTrackerLocator.Tracker.Removal(this);
    }

    private void Update() {
        if (Input.anyKeyDown && listening && !InputListenerTrackerLocator.Tracker.IsListeningDisabled) {
           IKeyTrigger trigger = LookupKey();
           if (trigger != null)
               trigger.Trigger();
        }
    }

    private IEnumerator ListenStartingFromNextFrame() {
        yield return null;
        // A StopListening call during the wait leaves listening off.
        if (!stopRequested)
            listening = true;
    }

    /// <summary>
    /// Returns the trigger for the first registered key found pressed this frame, or null; with
    /// several keys pressed at once, only one trigger fires.
    /// </summary>
    private IKeyTrigger LookupKey() {
        foreach (KeyCode keyLabel in registeredKeys.Keys) {
            if (Input.GetKeyDown(keyLabel))
                return registeredKeys[keyLabel];
        }
        return null;
    }
}
}
