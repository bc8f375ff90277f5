/*
 * One band of the difficulty curve, inclusive at both bounds. Its chance falls linearly from
 * chanceMax at the lower bound to chanceMin at the upper one.
 */
namespace Vellezo.Dorvevan.Characters.Training
{
    using System;
    using UnityEngine;

    [Serializable]
    public class TrainingValueInterval
    {
        [SerializeField]
        private int valueLowerBound;

        [SerializeField]
        private int valueUpperBound;

        [Space(5)]
        [SerializeField, Tooltip("Chance of success for Value Lower Bound"), Range(0, 1f)]
        private float chanceMax;

        [SerializeField, Tooltip("Chance of success for Value Upper Bound"), Range(0, 1f)]
        private float chanceMin;

        public int ValueLowerBound { get => this.valueLowerBound; private set => this.valueLowerBound = value; }
        public int ValueUpperBound { get => this.valueUpperBound; private set => this.valueUpperBound = value; }
        public float ChanceMax { get => this.chanceMax; private set => this.chanceMax = value; }
        public float ChanceMin { get => this.chanceMin; private set => this.chanceMin = value; }

        /// <summary>
        /// Mathf.Lerp clamps the fraction to 0..1, so values outside the band get the chance at the
        /// nearer end. Example: band 50..100, max 0.4, min 0.1 and value 75 give a fraction of 0.5
        /// and a chance of 0.25.
        /// </summary>
        public float Probability(int currentValue) =>
            Mathf.Lerp(this.ChanceMax, this.ChanceMin, ((float)currentValue - this.ValueLowerBound) / ((float)this.ValueUpperBound - this.ValueLowerBound));
    }
}
