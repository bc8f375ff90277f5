/*
 * Holds inspector references to a slider, its fill Image and an alternate fill sprite, with a
 * private check of a value against the slider's maximum.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class SliderSuperhumanValue : MonoBehaviour
    {
        [SerializeField] private Slider slider = default;

        [SerializeField, Tooltip("Slider fill sprite used for superHumanValues")]
        private Sprite superHumanFill = default;

        [SerializeField, Tooltip("The fill Image component for this slider")]
        private Image fillImage = default;


        private void SetValue(float value)
        {
            if (value > slider.maxValue)
            {

            }
        }
    }
}
