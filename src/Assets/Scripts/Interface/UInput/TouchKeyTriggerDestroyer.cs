/*
 * On touch devices, destroys each listed key trigger component when this object wakes; on other
 * devices, or with the array unassigned, nothing happens.
 */
using UnityEngine;
using Vellezo.Dorvevan.Interface.UInput.Triggers;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Interface.UInput {
public class TouchKeyTriggerDestroyer : MonoBehaviour {
    [SerializeField]
    private KeyTrigger[] keyTriggers;

    private void Awake() {
        if (DeviceInteraction.UsingTouch() && keyTriggers != null) {
            foreach (var trigger in keyTriggers)
                Destroy(trigger);
        }
    }
}
}
