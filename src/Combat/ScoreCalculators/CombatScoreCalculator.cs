/*
 * Converts a base value into an attack or a defense score. The base value goes through an
 * exponential curve softened by scoreDampener. The result is then multiplied by fatigue and mood
 * coefficients from the two controllers, the stance coefficient from the stats, and the caller's
 * coefficient. Attitude then moves the two scores in opposite directions, raising attack and
 * lowering defense by the same fraction.
 */
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Combat.Fighters;
using Vellezo.Dorvevan.Inventory;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.ScoreCalculators
{
    [CreateAssetMenu(fileName = "CombatScoreCalculator", menuName = "Dorvevan/Single/Combat/ScoreCalculator")]
    public class CombatScoreCalculator : ScriptableObject
    {
        [SerializeField, TooltipAttribute("This is used to mitigate the score calculation. The higher the value, the lower the difference in score between two base values")] private float scoreDampener;
        [SerializeField, TooltipAttribute("When the Stance value is 0, this is the used score multiplier")] private float stanceCoeffLowerBound;
        [SerializeField] private FatigueController fatigueController;
        [SerializeField] private MoodController moodController;

        public float CalculateAttackScore(float baseValue, StatSet stats, float coefficient)
        {
            float score = CalculateInvariantScore(baseValue, stats, coefficient);
            // With Attitude 0.2, a score of 10 becomes 12 here, while the defense path turns the
            // same 10 into 8.
            score += score * stats.Attitude;
            return score;
        }

        public float CalculateDefenseScore(float baseValue, StatSet stats, float coefficient)
        {
            float score = CalculateInvariantScore(baseValue, stats, coefficient);
            score -= score * stats.Attitude;
            return score;
        }

        private float CalculateInvariantScore(float baseValue, StatSet stats, float coefficient)
        {
            return CalculateScore(baseValue) * fatigueController.GetFatigueCoefficient(stats.GetFatigueLevel()) * moodController.GetMoodCoefficient(stats.Mood)
                * stats.GetStanceCoefficient(stanceCoeffLowerBound) * coefficient;
        }

        private float CalculateScore(float baseValue)
        {
            // With dampener 20, base 40 gives e^2 ≈ 7.39 and base 60 gives e^3 ≈ 20.09, so every
            // extra 20 points multiplies the score by e. A larger dampener narrows that gap, and a
            // dampener of 0 gives infinity or NaN.
            return Mathf.Exp(baseValue / scoreDampener);
        }

        private void OnValidate()
        {
        }
    }
}
