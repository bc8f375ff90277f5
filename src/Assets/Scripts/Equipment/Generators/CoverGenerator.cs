/*
 * Randomly improves a cover value, capped at maxValue. A first chance roll decides whether any
 * improvement happens; on success, baseIncrease is added, then step rolls are added one after
 * another. Another step is rolled only while the value is still below maxValue and the last roll
 * hit the top of the stepImprovement range.
 */
using Vellezo.Dorvevan.Rng;
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Dorvevan.Equipment.Generators {
    [CreateAssetMenu(fileName = "CoverGenerator", menuName = "Dorvevan/Equipment/Generators/Cover")]
    public class CoverGenerator : ScriptableObject {
        [SerializeField]
        [FormerlySerializedAs("maxIncrease")]
        private int maxValue;
        [SerializeField]
        [Tooltip("The higher this value, the rarer an improvement over the baseValue will be")]
        private int improvementRarity;
        [SerializeField]
        [FormerlySerializedAs("baseValue")]
        [Tooltip("If the improvement is successful, the cover will be immediately increased by this value")]
        private int baseIncrease;
        [SerializeField]
        [Tooltip("If the improvement is successful, a random number between 1 and this value will be added to baseIncrease. If stepImprovement value is rolled, another roll will be made and added, and so on until reaching maxValue")]
        private int stepImprovement;

        public int RollCover(int val, IRandom random) {
            // A maxValue of zero or less turns the generator off, and the value comes back
            // unchanged.
            if (maxValue > 0 && random.RollOneToN(improvementRarity)) {
                val += baseIncrease;
                int increaseRoll;
                do
                    increaseRoll = random.RollInterval(1, stepImprovement);
                while (KeepIncreasing(ref val, increaseRoll) && increaseRoll >= stepImprovement);
            }
            return val;
        }
        /// <summary>
        /// Adds the increase and clamps at maxValue; true means room remains. Because the do loop
        /// always calls it once, an improved result never exceeds maxValue.
        /// </summary>
        private bool KeepIncreasing(ref int currentValue, int increase) {
            currentValue += increase;
            if (currentValue > maxValue) {
                currentValue = maxValue;
                return false;
            } else if (currentValue == maxValue) {
                return false;
            }
            return true;
        }
    }
}
