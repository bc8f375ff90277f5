/*
 * Makes Escape press the assigned button by invoking its click handlers directly, even when the
 * button is not interactable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Interface.UInput.Triggers {
public class BackButtonKeyTrigger : KeyTrigger {
    [SerializeField]
    private Button escButton;

    public override void Trigger() {
        escButton.onClick.Invoke();
    }

    protected override void Awake() {
        base.Awake();
        // Set after base.Awake and before Start, where KeyTrigger registers this code.
        keyCode = KeyCode.Escape;
    }
}
}
