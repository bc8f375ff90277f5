/*
 * While either Ctrl key is held, puts a HotkeyPanel showing the symbol on every active
 * HotkeyButtonKeyTrigger below this object. On release, or when this component is disabled, it
 * destroys every HotkeyPanel below it. On touch devices the component destroys itself in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using Vellezo.Dorvevan.Interface.UInput.Triggers;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Interface.UInput {
public class HotkeysHighlighter : MonoBehaviour {
    [SerializeField]
    private HotkeyPanel highlightPanelPrefab;

    private void Awake() {
        if (DeviceInteraction.UsingTouch())
            Destroy(this);
    }

    private void Update() {
        // Key-down is checked first, so in a frame with both a press and a release only the
        // highlight runs.
        if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl))
            Highlight();
        else if (Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightControl))
            TurnOffHighlight();
    }

    private void Highlight() {
        HotkeyButtonKeyTrigger[] restrictedButtons = GetComponentsInChildren<HotkeyButtonKeyTrigger>();
        foreach (var button in restrictedButtons) {
            // Parented to the button so that the child search in TurnOffHighlight finds it later.
            HotkeyPanel panel = Instantiate<HotkeyPanel>(highlightPanelPrefab, button.transform);
            panel.Show(button.HotkeySymbol);
        }
    }

    private void TurnOffHighlight() {
        HotkeyPanel[] attachedPanels = GetComponentsInChildren<HotkeyPanel>();
        foreach (var panel in attachedPanels)
            panel.Remove();
    }

    private void OnDisable() {
        TurnOffHighlight();
    }

    private void OnValidate() {
        ValidateHelper.AssertNoNullInFields(this);
    }
}
}
