/*
 * Shows an estimate by sliding an eclipsing image horizontally between x = 0 and the image's own
 * width, which is measured in Awake. Small nonzero estimates are raised to a minimum so they stay
 * visible.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Common.UI
{
    /// <summary>
    /// Eclipse indicator that represents quantities
    /// </summary>
    public class EclipseIndicator : MonoBehaviour
    {
        [SerializeField, Tooltip("Image that will eclipse the indicator")]
        private Image estimateEclipser;
        [SerializeField, Tooltip("Non-zero values smaller than this one, will be represented on the indicator as if they where equal to it. This is so that they are not represented as if they were 0.")]
        private float minimumNonZeroDisplay;

        private float certainFailurePos;
        private float certainSuccessPos;

        public void SetIndicator(float estimate)
        {
            if (estimate < minimumNonZeroDisplay && estimate > 0) estimate = minimumNonZeroDisplay;
            // Lerp clamps the estimate to 0..1. For example, with a width of 200 and an estimate
            // of 0.25, the eclipser moves to x = 50 and its y is kept.
            float newXPos = Mathf.Lerp(certainFailurePos, certainSuccessPos, estimate);
            estimateEclipser.rectTransform.anchoredPosition = new Vector2(newXPos, estimateEclipser.rectTransform.anchoredPosition.y);
        }

        private void Awake()
        {
            certainFailurePos = 0;
            certainSuccessPos = estimateEclipser.rectTransform.rect.width;
        }

        private void OnValidate()
        {
        }
    }
}
