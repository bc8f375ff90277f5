/*
 * UI slider that weights sparring between sword and shield. Any move snaps it to shield focus at
 * 0, balanced at 0.5 or sword focus at 1. The focus readers ask it for a per-skill multiplier
 * based on that position.
 */
namespace Vellezo.Dorvevan.Characters.Training.UI
{
    using UnityEngine;
    using UnityEngine.UI;

    public class SparringFocusSlider : MonoBehaviour, ISparringFocus
    {
        [SerializeField]
        private Slider sldFocus;

        [SerializeField, Tooltip("The chance of success for the focused skill training will be multiplied by this value.")]
        private float focusedMultiplier;

        [SerializeField, Tooltip("The chance of success for the unfocused skill training will be multiplied by this value.")]
        private float unfocusedMultiplier;

        private const float SHIELD_FOCUS = 0f;
        private const float SWORD_FOCUS = 1f;



        public float GetSwordFocusCoefficient() => this.GetMultiplier(true);

        public float GetShieldFocusCoefficient() => this.GetMultiplier(false);



        /// <summary>
        /// The listener is added in Awake and removed in OnDestroy, so the subscription lasts
        /// exactly as long as this component.
        /// </summary>
        private void Awake() => this.sldFocus.onValueChanged.AddListener(this.SnapSlider);

        private void OnDestroy() => this.sldFocus.onValueChanged.RemoveListener(this.SnapSlider);

        /// <summary>
        /// The thresholds split the range into thirds: below 0.33 snaps to shield, below 0.66 to
        /// the middle, and anything higher to sword.
        /// </summary>
        private void SnapSlider(float newValue)
        {
            if (newValue < 0.33f)
                this.sldFocus.normalizedValue = SHIELD_FOCUS;
            else if (newValue >= 0.33f && newValue < 0.66f)
                this.sldFocus.normalizedValue = 0.5f;
            else
                this.sldFocus.normalizedValue = SWORD_FOCUS;
        }

        /// <summary>
        /// At the shield end the shield gets focusedMultiplier and the sword gets
        /// unfocusedMultiplier; the sword end is the reverse, and any other position returns 1 for
        /// both.
        /// </summary>
        private float GetMultiplier(bool isSword)
        {
            if (Mathf.Approximately(this.sldFocus.normalizedValue, SHIELD_FOCUS))
                return isSword ? this.unfocusedMultiplier : this.focusedMultiplier;
            
            if (Mathf.Approximately(this.sldFocus.normalizedValue, SWORD_FOCUS))
                return isSword ? this.focusedMultiplier : this.unfocusedMultiplier;
            
            return 1f;
        }

        private void OnValidate()
        {
        }
    }
}
