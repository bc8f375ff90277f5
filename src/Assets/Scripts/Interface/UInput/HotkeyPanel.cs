/*
 * Shows a hotkey symbol in its text and destroys its own GameObject when asked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Interface.UInput {
public class HotkeyPanel : MonoBehaviour {
    [SerializeField, Tooltip("Text showing the hotkey")]
    private Text txtHotkeyDisplay;

    public void Show(string keySymbol) {
        // Appends to any text already in the prefab, then resets the world rotation so a rotated
        // parent does not tilt the label.
        txtHotkeyDisplay.text += keySymbol;
        transform.rotation = Quaternion.identity;
    }

    public void Remove() {
        UnityEngine.Object.Destroy(gameObject);
    }

    private void OnValidate() {
        ValidateHelper.AssertNoNullInFields(this);
    }
}
}
