/*
 * Holds one inspector-configured rank: its level, reward score, display strings, pay multiplier
 * and rotation handler, all exposed read-only.
 */
using System;
using UnityEngine;

using Vellezo.Dorvevan.Characters.Ranks.Promotion;
using Vellezo.Dorvevan.Combat.Rotation;

namespace Vellezo.Dorvevan.Characters.Ranks
{
    [Serializable]
    public class Rank
    {
        [SerializeField]
        private int level;
        [SerializeField]
        [Tooltip("The Player will gain this score for reaching the rank")]
        private int score;
        [SerializeField]
        private string name;
        [SerializeField]
        private string description;
        [SerializeField]
        [Tooltip("Superior name. This is not the direct superior, but the superior used in Opinions.")]
        private string superiorName;
        /// <summary>
        /// The inspector slider keeps pay between 1 and 4 times basic pay.
        /// </summary>
        [SerializeField]
        [Range(1f, 4f)]
        private float payMultiplier;
        [SerializeField]
        [Tooltip("Rotations work differently for some ranks. This is the handler that will manage them")]
        private RotationHandler rotationHandler;
        [SerializeField]
        [Tooltip("Whether allies must be spawned again on combat rotation")]
        private bool replaceAlliesOnRotation;

        public int Level => this.level;
        public int Score => this.score;

        public string Name => this.name;
        public string Description => this.description;

        public string SuperiorName => this.superiorName;

        public float PayMultiplier => this.payMultiplier;

        /// <summary>
        /// The concrete serialized handler is handed out only through its interface.
        /// </summary>
        public IRotationHandler RotationHandler => this.rotationHandler;

        /// <summary>
        /// Pay is floored after scaling, so a basic pay of 15 with a multiplier of 1.5 yields 22
        /// rather than 22.5.
        /// </summary>
        public int GetPay(int basicPay)
        {
            return Mathf.FloorToInt(basicPay * this.payMultiplier);
        }

    }

}
