/*
 * Clicks the assigned button, when it is interactable, as the Hotkey's key is pressed, and exposes
 * the hotkey symbol for the highlight panels.
 */
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Interface.UInput.Triggers {
public class HotkeyButtonKeyTrigger : KeyTrigger {
    [SerializeField]
    private Hotkey hotkey;

    [SerializeField]
    private Button button;

    public string HotkeySymbol {
        get { return hotkey.Symbol; }
    }

    /// <summary>
    /// Sets the listener, hotkey and button from code. Once Start has run, the trigger is already
    /// registered, so later calls are ignored.
    /// </summary>
    public void InitBeforeStart(InputListener listener, Hotkey hotkey, Button button) {
        if (Started)
            return;
        this.listener = listener;
        this.hotkey = hotkey;
        this.button = button;
    }

    public override void Trigger() {
        if (button.IsInteractable())
            button.onClick.Invoke();
    }

    protected override void Awake() {
        base.Awake();
        // Destroy takes effect later, so the rest of Awake still runs and reads the hotkey.
        if (DeviceInteraction.UsingTouch())
            Destroy(this);
        keyCode = hotkey.AssociatedKeyCode;
    }
}
}
