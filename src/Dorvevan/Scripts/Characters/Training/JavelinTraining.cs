using UnityEngine;

using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Combat.Settings;

namespace Vellezo.Dorvevan.Characters.Training {
    /// <summary>
    /// Javelin training skill subsystem handling the math
    /// </summary>
    [CreateAssetMenu(fileName = "JavelinTraining", menuName = "Dorvevan/Character/Training/JavelinTraining")]
    public class JavelinTraining : ScriptableObject {
        /// <summary>
        /// Used only when the skill exceeds Coordination; the chance falls linearly from this value
        /// to 0 as the skill approaches MaxValue.
        /// </summary>
        [SerializeField, Range(0f, 1f), Tooltip("Base improvement chance used when the current Skill > Coordination. The higher, the easier")]
        private float baseImprovementChance;
        [SerializeField]
        private NonCombatChecker checker;
        [SerializeField]
        private CharacterLimitsSettings characterLimitsSettings;

        /// <summary>
        /// Train Javelin skill attempt, based on the Coordination and the maximum possible skill value
        /// </summary>
        /// <param name="playerChar">Player Character</param>
        /// <param name="random">Randomness provider</param>
        /// <returns>True if the Javelin skill has improved</returns>
        public bool ExecuteTraining(ICharacter playerChar, IRandom random) {
            // Computed for every attempt, so changes to stats or skills apply at once.
            float improvementChance = SuccessChance(playerChar);
            Debug.Log("Javelin improvement chance " + improvementChance);
            return random.Roll(improvementChance);
        }
        /// <summary>
        /// Get the success rate of improving the Javelin Skill
        /// </summary>
        /// <param name="playerChar">The character that trains Javelin</param>
        /// <returns>The success rate for this character</returns>
        public float SuccessChance(ICharacter playerChar) {
            int skill = playerChar.Skills.Javelin;
            int coordination = playerChar.Attributes.Coordination;

            // At or above the maximum the skill can't improve, so the chance is 0 and nothing else
            // is read.
            if (skill >= characterLimitsSettings.MaxValue) {
                return 0f;
            } else if (skill <= coordination) {
                Debug.Log("Improvement chance is CRD supported");
                return checker.CheckProbability(coordination, skill, playerChar.Stats);
            } else {
                // Here Coordination < skill < MaxValue, so the divisor is positive. Example:
                // MaxValue 100, Coordination 40, skill 70, base 0.6 gives 30 / 60 * 0.6 = 0.3.
                return ((float)(characterLimitsSettings.MaxValue - skill) / (characterLimitsSettings.MaxValue - coordination)) * baseImprovementChance;
            }
        }
    }
}
