/*
 * Asset that turns a current skill value and a modifier coefficient into a success chance and
 * rolls it. Low values get a flat base chance; higher values use the first listed interval that
 * contains them.
 */
namespace Vellezo.Dorvevan.Characters.Training
{
    using System.Collections.Generic;
    using Vellezo.Dorvevan.Rng;
    using UnityEngine;

    [CreateAssetMenu(fileName = "TrainingDifficulty", menuName = "Dorvevan/Character/Training/Difficulty")]
    public class TrainingDifficulty : ScriptableObject
    {
        [SerializeField]
        private TrainingValueBase trainingBase;

        [SerializeField]
        private List<TrainingValueInterval> trainingIntervals;



        /// <summary>
        /// The chance is recomputed on every call, and the return value is the result of
        /// random.Roll.
        /// </summary>
        public bool ExecuteTraining(int currentValue, float modifiersCoefficient, IRandom random)
        {
            float skillImprovementChance = this.SuccessChance(currentValue, modifiersCoefficient);
            Debug.Log($"Improvement chance: {skillImprovementChance}");

            if (random.Roll(skillImprovementChance))
                return true;

            return false;
        }

        /// <summary>
        /// Example: base max 20, value 35 and an interval of 25..45 with max 0.5 and min 0.1 give
        /// 0.3, and a coefficient of 1.5 makes that 0.45. A value above the base that no interval
        /// contains leaves the chance at 0. The product is not clamped.
        /// </summary>
        public float SuccessChance(int currentValue, float modifiersCoefficient)
        {
            float chance = 0;

            if (currentValue <= this.trainingBase.MaxTrainableValue)
                chance = this.trainingBase.SuccessChance;
            else
                foreach (var interval in this.trainingIntervals)
                {
                    if (currentValue >= interval.ValueLowerBound && currentValue <= interval.ValueUpperBound)
                    {
                        chance = interval.Probability(currentValue);
                        break;
                    }
                }

            return chance * modifiersCoefficient;
        }
    }
}
