/*
 * Extends the simple conduct with success-chance bands. A weight above the excellent or good
 * cut-off selects that band's coefficient; otherwise the inherited coefficient applies. An enemy
 * stance below the inherited minimum zeroes the weight.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.AI
{
    [CreateAssetMenu(
            fileName = "ComplexConduct",
            menuName = "Dorvevan/Combat/AI/ComplexConduct")]
    public sealed class ComplexConduct : SimpleConduct
    {
        [SerializeField]
        [Tooltip("Overall action success chance above this value will be considered good.")]
        [Range(0f, 1f)]
        float goodChance = default;

        [SerializeField] float goodChanceCoefficient = default;

        [SerializeField]
        [Tooltip("Overall action success chance above this value will be considered excellent.")]
        [Range(0f, 1f)]
        float excellentChance = default;

        [SerializeField] float excellentChanceCoefficient = default;

        [SerializeField]
        [Tooltip("Overall action success chance above this value will be considered good.")]
        float badChance = default;

        [SerializeField] float badChanceCoefficient = default;

        /// <summary>
        /// Bands are checked from the highest down with strict comparisons. With good 0.5 and
        /// excellent 0.8, an input of 0.9 returns the excellent coefficient, 0.6 returns the good
        /// one, and exactly 0.5 falls through to the inherited coefficient.
        /// </summary>
        public float GetCoefficient(float baseWeight)
        {
            if (baseWeight > excellentChance)
                return excellentChanceCoefficient;

            if (baseWeight > goodChance)
                return goodChanceCoefficient;

            return coefficient;
        }

        public override void ApplyMinimumStance(ref float weight, float enemyStance)
        {
            if (enemyStance < minimumEnemyStance)
                weight = 0f;
        }

        void OnValidate()
        {
        }
    }
}
