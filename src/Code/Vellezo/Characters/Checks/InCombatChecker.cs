/*
 * Turns a base value into an exponential score, then scales it by the fatigue, mood and stance
 * coefficients of the acting character's stats. That score is compared with either a fixed
 * difficulty or an opponent's score to get a success chance. The chance is score / (score + other
 * score), so equal scores give 0.5. Check rolls that chance with the supplied random source.
 */
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Checks
{
    [CreateAssetMenu(fileName = "InCombatChecker", menuName =
        "Dorvevan/Single/Character/Checkers/InCombat")]
    public class InCombatChecker : ScriptableObject, ISimpleScoreChecker,
        IOppositeScoreChecker
    {
        [Tooltip("This is used to mitigate the score calculation. The higher " +
            "the value, the lower the difference in score between two base values")]
        [SerializeField]
        private float scoreDampener;

        [Tooltip("When the Stance value is 0, this is the coefficient multiplied by " +
            "the check score. Otherwise, it's interpolated between this value and 1")]
        [Range(0.1f, 1.0f)]
        [SerializeField]
        private float stanceScoreCoefficentLBound;

        [SerializeField]
        private FatigueController fatigueController;

        [SerializeField]
        private MoodController moodController;

        public float CheckProbability(float currentMeanVal, int difficulty,
            StatSet stats)
        {
            float score = CalculateScore(currentMeanVal, stats);
            // The difficulty side gets no fatigue, mood or stance scaling.
            float difficultyScore = CalculateScore(difficulty);

            return GetChance(score, difficultyScore);
        }

        public bool Check(float currentMeanVal, int difficulty, 
            StatSet stats, IRandom random)
        {
            return random.Roll(CheckProbability(currentMeanVal, difficulty,
                stats));
        }

        /// <summary>
        /// In the opposed form each side is scaled by its own stats.
        /// </summary>
        public float CheckProbability(float currentMeanVal, float opposingMeanVal, 
            StatSet currentStats, StatSet opposingStats)
        {
            float score = CalculateScore(currentMeanVal, currentStats);
            float opponentScore = CalculateScore(opposingMeanVal, opposingStats);

            return GetChance(score, opponentScore);
        }

        public bool Check(float currentMeanVal, float opposingMeanVal,
            StatSet currentStats, StatSet opposingStats, IRandom random)
        {
            return random.Roll(CheckProbability(currentMeanVal, opposingMeanVal,
                currentStats, opposingStats));
        }

        private float CalculateScore(float baseValue, StatSet stats)
        {
            return CalculateScore(baseValue) 
                * fatigueController.GetFatigueCoefficient(stats.GetFatigueLevel())
                * moodController.GetMoodCoefficient(stats.Mood)
                * stats.GetStanceCoefficient(stanceScoreCoefficentLBound);
        }

        /// <summary>
        /// With all coefficients at 1 the chance is a logistic curve of (base - difficulty) /
        /// scoreDampener. For example, dampener 10, base 20 and difficulty 10 give e^2 / (e^2 +
        /// e^1) ≈ 7.39 / 10.11 ≈ 0.73. A larger dampener pulls the same gap toward 0.5.
        /// </summary>
        private float CalculateScore(float baseValue)
        {
            return Mathf.Exp(baseValue / scoreDampener);
        }

        /// <summary>
        /// Both scores are positive when the coefficients are, and then the chance lies strictly
        /// between 0 and 1.
        /// </summary>
        private float GetChance(float score, float difficultyScore)
        {
            return score / (score + difficultyScore);
        }        
    }
}
