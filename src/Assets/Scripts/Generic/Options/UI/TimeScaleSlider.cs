/*
 * Sets Unity's time scale straight from a slider's value on each change.
 */
namespace Vellezo.Dorvevan.Options.UI {
    using UnityEngine.UI;
    using UnityEngine;

    [RequireComponent(typeof(Slider))]
    public class TimeScaleSlider : MonoBehaviour {
        private Slider slider;

        void Awake () {
            this.slider = this.GetComponent<Slider>();
            this.slider.onValueChanged.AddListener(this.ChangeTimeScale);
        }

        private void ChangeTimeScale(float scale) {
            // This setting is global, not per object; a value of zero stops scaled time.
            Time.timeScale = scale;
        }
    }
}
