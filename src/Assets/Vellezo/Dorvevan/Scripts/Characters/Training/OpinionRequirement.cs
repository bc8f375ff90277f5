using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Training {
    /// <summary>
    /// Calculate the chance that the character will allow teammates to train it, 
    /// based on the opinion it has of them
    /// </summary>
    [CreateAssetMenu(fileName = "OpinionRequirement", menuName = "Dorvevan/Character/Training/OpinionRequirement")]

    public class OpinionRequirement : ScriptableObject {
        /// <summary>
        /// GetChance maps this opinion to 0 and opinionUpperBound to 1; the two bounds must differ
        /// or the division has no meaningful result.
        /// </summary>
        [SerializeField] private int opinionLowerBound;
        [SerializeField] private int opinionUpperBound;

        /// <summary>
        /// Get the chance based on the current opinion 
        /// </summary>
        /// <param name="currentOpinion">Character opinion</param>
        /// <returns>The chance between 0 and 1</returns>
        public float GetChance(int currentOpinion) {
            // Lerp clamps t to 0..1, so opinions outside the bounds give 0 or 1. Example: bounds
            // 10 and 30, opinion 25 gives 15 / 20 = 0.75.
            return Mathf.Lerp(0f, 1f, (float)(currentOpinion - opinionLowerBound) / (opinionUpperBound - opinionLowerBound));
        }

        /// <summary>
        /// Roll the chance to train, based on the opinion that the character has of the trainer 
        /// </summary>
        /// <param name="currentOpinion">Character opinion</param>
        /// <param name="random">Random</param>
        /// <returns>True if the trainer has the chance to train</returns>
        public bool Roll(int currentOpinion, IRandom random) {
            return random.Roll(GetChance(currentOpinion));
        }

        private void OnValidate() {
            
        }
    }
}
