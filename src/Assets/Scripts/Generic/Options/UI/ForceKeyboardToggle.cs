using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Options.UI 
{
    /// <summary>
    /// Toggle in the options dialog to decide if the player prefers to use
    /// the keyboard, even if the device has a touchscreen.
    /// </summary>
    [RequireComponent(typeof(Toggle))]
    public class ForceKeyboardToggle : MonoBehaviour 
    {
        private Toggle tglForceKeyboard;

        void Awake() {
            this.tglForceKeyboard = this.GetComponent<Toggle>();
        }

        /// <summary>
        /// Reading happens in Start, after Awake has cached the toggle.
        /// </summary>
        void Start() {
            this.tglForceKeyboard.isOn = PrefInputOptionsWrapper.IsForceKeyboardEnabled();
            // The listener is added after isOn is set, so loading the stored value does not
            // rewrite it.
            this.tglForceKeyboard.onValueChanged.AddListener(this.ForceKeyboardChanged);
        }

        private void ForceKeyboardChanged(bool value) {
            if (value) {
                PrefInputOptionsWrapper.EnableForceKey();
            } else {
                PrefInputOptionsWrapper.DisableForceKey();
            }
        }
    }
}
