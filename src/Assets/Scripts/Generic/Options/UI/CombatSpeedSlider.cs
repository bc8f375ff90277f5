using Vellezo.Dorvevan.Options;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Options.UI
{
    /// <summary>
    /// Slider to control the combat speed in the main combat.
    /// This also saves the combat speed in user preferences (player
    /// options).
    /// </summary>
    [RequireComponent(typeof(Slider))]
    public class CombatSpeedSlider : MonoBehaviour
    {
        [SerializeField]
        private float minSpeed;
        [SerializeField]
        private float normalSpeed;
        [SerializeField]
        private float maxSpeed;
        [Space(10)]
        [SerializeField]
        [Tooltip("Wrapper the player combat preferences")]
        private PrefCombatOptionsWrapper combatOptionsWrapper;
        /// <summary>
        /// Only three positions are meaningful: 0 maps to minSpeed, 1 to maxSpeed, and anything
        /// between to normalSpeed.
        /// </summary>
        private Slider slider;

        void Awake() {
            this.slider = this.GetComponent<Slider>();
            float storedSpeedOption = this.combatOptionsWrapper.CurrentCombatSpeed;

            // Initialize slider value based on the current speed option
            if ( Mathf.Approximately(storedSpeedOption, this.maxSpeed) ) {
                this.slider.normalizedValue = 1;
            } else if ( Mathf.Approximately(storedSpeedOption, this.minSpeed) ) {
                this.slider.normalizedValue = 0;
            } else {
                // Final and initial speed options are simple UI abstraction
                // for normal value.
                this.slider.normalizedValue = 0.5f;
            }

            // The listener is added after the initial value is set, so initialisation never writes
            // the preference back.
            this.slider.onValueChanged.AddListener(this.AdjustCombatSpeed);
        }

        void AdjustCombatSpeed(float adjustedSpeed) {
            float newCombatSpeed;

            // The argument is ignored. Any position strictly between the ends saves normalSpeed,
            // which raises CombatSpeedChanged.
            if (this.slider.normalizedValue == 1) {
                newCombatSpeed = this.maxSpeed;
            } else if (this.slider.normalizedValue == 0) {
                newCombatSpeed = this.minSpeed;
            } else {
                newCombatSpeed = this.normalSpeed;
            }

            this.combatOptionsWrapper.CurrentCombatSpeed = newCombatSpeed;
        }

        void OnValidate() {
        }
    }
}
