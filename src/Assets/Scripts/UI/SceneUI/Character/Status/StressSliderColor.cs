/*
 * Picks the fill color of the stress slider from four inspector colors by comparing a stress value
 * against the low, middle and high thresholds in the stress settings.
 */
using Vellezo.Dorvevan.Characters.Trackers;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class StressSliderColor : MonoBehaviour
    {
        [SerializeField] private Image sliderFillImage = default;

        [Space(10)]
        [SerializeField] private StressRiskSettings stressSettings = default;

        [Space(10)]
        [SerializeField, Tooltip("No stress color")] 
        private Color normalColor = default;
        [SerializeField, Tooltip("Low stress color")]
        private Color lowColor = default;
        [SerializeField, Tooltip("Mid stress color")]
        private Color midColor = default;
        [SerializeField, Tooltip("High stress color")]
        private Color highColor = default;

        public void SignalStressLevel(int stress)
        {
            // Thresholds are tested from highest to lowest, and each one is inclusive. With
            // thresholds of 3, 6 and 9, a stress of 7 gets the middle color, 9 gets the high color
            // and 2 gets the normal color.
            if (stress >= stressSettings.HighThreshold)
            {
                sliderFillImage.color = highColor;
            }
            else if (stress >= stressSettings.MiddleThreshold)
            {
                sliderFillImage.color = midColor;
            }
            else if (stress >= stressSettings.LowThreshold)
            {
                sliderFillImage.color = lowColor;
            }
            else
            {
                // Covers anything below the low threshold, including negative values.
                sliderFillImage.color = normalColor;
            }

        }


        // Called when the script is loaded or a value is changed in the inspector (Called in the editor only).
        public void OnValidate()
        {
            
        }
    }
}
