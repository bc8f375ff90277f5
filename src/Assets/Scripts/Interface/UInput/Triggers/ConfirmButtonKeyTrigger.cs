/*
 * Makes Return click the assigned button, but only while the button is interactable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Interface.UInput.Triggers {
public class ConfirmButtonKeyTrigger : KeyTrigger {
    [SerializeField]
    private Button confirmButton;

    public override void Trigger() {
        if (confirmButton.IsInteractable()) 
            confirmButton.onClick.Invoke();
    }

    protected override void Awake() {
        base.Awake();
        // The code must be set here, before Start registers it with the listener.
        keyCode = KeyCode.Return;
    }
}
}
