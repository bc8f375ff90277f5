/*
 * Listener that does nothing, returned by the history when it is empty so the tracker always has a
 * current listener to call.
 */
using Vellezo.Dorvevan.Interface;
using Vellezo.Dorvevan.Interface.UInput.Triggers;
using UnityEngine;

namespace Vellezo.Dorvevan.Interface.UInput {
class NullInputListener: IInputListener {
    public void ListenForInput() {
    }

    public void RegisterKey(IKeyTrigger keyTrigger, KeyCode keyCode) {
    }

    public void StopListening() {
    }
}
}
