/*
 * Decides whether an ambush happens for a given risk and plays one from its set, both through the
 * shared random generator.
 */
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging.Ambushes
{
    public class AmbushPicker
    {
        private AmbushSet ambushSet;

        public AmbushPicker(AmbushSet ambushSet)
        {
            this.ambushSet = ambushSet;
        }

        /// <summary>
        /// Risk at or below zero returns false without rolling, so zero-risk tiles never trigger an
        /// ambush.
        /// </summary>
        public bool CheckAmbush(float risk)
        {
            if (risk <= 0f)
            {
                return false;
            }

            return RandomLocator.RandomGenerator.Roll(risk);
        }

        public void PlayAmbush()
        {
            ambushSet.PlayAmbush(RandomLocator.RandomGenerator);
        }
    }
}
