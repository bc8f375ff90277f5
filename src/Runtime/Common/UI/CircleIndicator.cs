/*
 * Shows an estimate as an image's fill amount. Values near the ends are clamped so that a small
 * nonzero estimate never looks empty and a less-than-certain one never looks full.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Common.UI
{
    /// <summary>
    /// Circular indicator that represents quantities. Fills itself in a clockwise fashion
    /// </summary>
    public class CircleIndicator : MonoBehaviour
    {
        [SerializeField, Tooltip("Image that will represent the indicator. It's called sword just because originally it was a sword.")]
        private Image estimateSword;
        [SerializeField, Tooltip("Non-zero values smaller than this one, will be represented on the indicator as if they where equal to it. This is so that they are not represented as if they were 0.")]
        private float minimumNonZeroDisplay;
        [SerializeField, Tooltip("Non-certain (non 100%) values higher than this one, will be represented on the indicator as if they where equal to it. This is so that they are not represented as if they were certain.")]
        private float maximumNonCertainDisplay;

        /// <summary>
        /// Expects the estimate to be between 0 and 1. Example with a minimum of 0.05 and a maximum
        /// of 0.95: 0.01 becomes 0.05 and 0.99 becomes 0.95, while exactly 0 and exactly 1 pass
        /// through unchanged.
        /// </summary>
        public void SetIndicator(float estimate)
        {
            if (estimate < minimumNonZeroDisplay && estimate > 0) estimate = minimumNonZeroDisplay;
            else if (estimate > maximumNonCertainDisplay && estimate < 1) estimate = maximumNonCertainDisplay;
            estimateSword.fillAmount = estimate;
        }

        private void OnValidate()
        {
        }
    }
}
