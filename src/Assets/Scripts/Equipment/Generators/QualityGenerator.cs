/*
 * Shifts a base quality up or down by chance, with the upward chances scaled by the player's
 * intellect and awareness. A successful good roll adds one level, and further steps follow while
 * the above-good roll keeps succeeding and maxQuality is not reached. Only if the good roll fails
 * is the bad roll tried, and a success there takes one level away.
 */
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Generators {
    [CreateAssetMenu(fileName = "QualityGenerator", menuName = "Dorvevan/Equipment/Generators/Quality")]
    public class QualityGenerator : ScriptableObject {
        [SerializeField]
        [Tooltip("Chance of creating an item of above average quality")]
        private float goodQualityChance;

        [SerializeField]
        [Tooltip("Chance of creating an item of less than average quality")]
        private float badQualityChance;

        [SerializeField]
        [Tooltip("Chance of creating an item of superior quality (at least one step above \"better than average\")")]
        private float aboveGoodChance;

        [SerializeField]
        private int maxQuality;

        [SerializeField]
        private int awaWeight;

        [SerializeField]
        private int intWeight;

        public int MakeQuality(int baseItemQuality, IAttributeSet playerAttrs, IRandom random) {
            int modQuality = baseItemQuality;

            float totalStatWeights = 100;
            float playerStatVal = playerAttrs.Intellect * intWeight + playerAttrs.AwarenessPlain * awaWeight;
            // Weighted attributes over 100: intellect 10 at weight 4 plus awareness 5 at weight 2
            // is 50, a multiplier of 0.5, so a goodQualityChance of 0.4 becomes 0.2.
            float multiplier = playerStatVal / totalStatWeights;

            float goodQChance = goodQualityChance * multiplier;

            if (random.Roll(goodQChance)) {
                // This first step is not checked against maxQuality; only the later steps stop
                // there.
                modQuality++;
                float aboveGoodQChance = aboveGoodChance * multiplier;
                // The roll comes before the cap test, so a roll is used even when the cap ends the
                // loop.
                while (random.Roll(aboveGoodQChance) && modQuality < maxQuality) {
                    modQuality++;
                }
            } else if (random.Roll(badQualityChance)) {
                modQuality--;
            }

            return modQuality;
        }
    }
}
