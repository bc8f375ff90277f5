/*
 * Gives linear success chances for non-combat checks. The chance is a mood-scaled base percentage
 * plus a weighted difference between the character's value and the difficulty, converted from
 * percent to a fraction. The interval and three-way checks settle clear cases by thresholds and
 * roll only for values in between.
 */
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Checks
{
    [CreateAssetMenu(fileName = "NonCombatChecker", menuName =
        "Dorvevan/Single/Character/Checkers/NonCombat")]
    public class NonCombatChecker : ScriptableObject, ISimpleScoreChecker,
        IComplexScoreChecker
    {
        [SerializeField]
        private int basePercentChance;

        [Tooltip("The higher this value, the more important the player's values" +
            " will be in determining his success")]
        [SerializeField]
        private float scoreWeight;

        [SerializeField]
        private MoodController moodController;

        public float CheckProbability(float currentMeanVal, int difficulty,
            StatSet stats)
        {
            // For example, base 50, mood coefficient 1, value 12, difficulty 10 and weight 5 give
            // (50 + 10) × 0.01 = 0.6. The result is not clamped here.
            return (basePercentChance * 
                moodController.GetMoodCoefficient(stats.Mood) +
                (currentMeanVal - difficulty) * scoreWeight) * 0.01f;
        }

        public bool Check(float currentVal, int difficulty,
            StatSet stats, IRandom random)
        {
            return random.Roll(CheckProbability(currentVal, difficulty, stats));
        }

        public bool IntervalCheck(float currentMeanVal, int low, 
            int average, int high, StatSet stats, IRandom random)
        {
            // Values exactly at low or at high still roll against average.
            if (currentMeanVal < low)
            {
                return false;
            }

            if (currentMeanVal > high)
            {
                return true;
            }
            
            return Check(currentMeanVal, average, stats, random);            
        }

        public EventOutcome ThreeWayCheck(int currentVal, int low, 
            int average, int high, StatSet stats, IRandom random)
        {
            // A value equal to low is Bad without a roll, while a value equal to high is not yet
            // Good.
            if (currentVal <= low)
            {
                return EventOutcome.Bad;
            }

            if (currentVal > high)
            {
                return EventOutcome.Good;
            }

            if (currentVal >= average)
            {
                return EventOutcome.Neutral;
            }

            // Reached only when low < value < average, so the divisor is positive. The chance of
            // Bad falls linearly as the value nears average: low 2, average 6, value 4 and mood 1
            // give 1 - 0.5 = 0.5.
            float chance = 1 - ((float) (currentVal - low) / (average - low))
                * moodController.GetMoodCoefficient(stats.Mood);

            if (random.Roll(chance))
            {
                return EventOutcome.Bad;
            }

            return EventOutcome.Neutral;
        }
    }
}
