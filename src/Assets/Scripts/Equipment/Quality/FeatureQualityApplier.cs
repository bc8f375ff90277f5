/*
 * Applies a quality level to an item feature, measured against baseQuality as the neutral level.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Quality {
    [CreateAssetMenu(fileName = "QualityApplier", menuName = "Dorvevan/Equipment/Quality/Applier")]
    public class FeatureQualityApplier : ScriptableObject, IQualityApplier {
        [SerializeField]
        private int baseQuality;

        public int BaseQuality {
            get {
                return baseQuality;
            }
        }

        public int ApplyQuality(int featureValue, int qualityLevel) {
            // Adds one point per level of difference and never goes below 1: feature 3, base 5,
            // level 2 gives 0 and returns 1.
            return Mathf.Max(featureValue + (qualityLevel - baseQuality), 1);
        }

        public float ApplyQuality(float featureValue, int qualityLevel) {
            // Ten percent per level: level 7 over base 5 gives 1.2. No floor here, so ten or more
            // levels below the base gives zero or a negative value.
            float multiplier = 1 + (qualityLevel - baseQuality) / 10.0f;
            return featureValue * multiplier;
        }
    }
}
