/*
 * Flat part of the difficulty curve: skill values up to and including maxTrainableValue use
 * successChance, which is set between 0 and 1.
 */
namespace Vellezo.Dorvevan.Characters.Training
{
    using System;
    using UnityEngine;

    [Serializable]
    public class TrainingValueBase
    {
        [SerializeField] 
        private int maxTrainableValue;

        [SerializeField, Range(0, 1f)]
        private float successChance;

        public int MaxTrainableValue => this.maxTrainableValue;
        public float SuccessChance => this.successChance;
    }
}
