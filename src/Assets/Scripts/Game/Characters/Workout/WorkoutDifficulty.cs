using UnityEngine;

using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Characters.Workout
{
    /// <summary>
    /// How difficult is a workout
    /// </summary>
    [CreateAssetMenu(fileName = "WorkoutDifficulty", menuName = "Dorvevan/Character/Workout/Difficulty")]
    public class WorkoutDifficulty : ScriptableObject
    {
        [SerializeField, Tooltip("Base workout success chance for each improvable value")]
        private float baseChance;

        [SerializeField]
        private CharacterLimitsSettings characterLimitsSettings;

        /// <summary>
        /// Execute a workout using the difficulty instance.
        /// Returns whether the workout succeeded or not
        /// </summary>
        public bool ExecuteWorkout(int currentValue, int startingValue, IRandom random)
        {
            float successChance = WorkoutChance(currentValue, startingValue);

            Debug.Log("Success chance: " + successChance);

            return random.Roll(successChance);
        }

        /// <summary>
        /// Calculate a workout chance for attribute currentValue given it's startingValue
        /// </summary>
        public float WorkoutChance(int currentValue, int startingValue)
        {
            //Can't workout beyond limits, no chance
            if (startingValue >= characterLimitsSettings.MaxValue)
            {
                // This also keeps the divisor below from being zero or negative.
                return 0.0f;
            }

            // The chance falls linearly from baseChance to zero as the value climbs from its start
            // to MaxValue. For example, with MaxValue 20, start 10, current 15 and baseChance 0.5,
            // the chance is 0.5 * 5 / 10 = 0.25.
            return baseChance * (
                (float) (characterLimitsSettings.MaxValue - currentValue) 
                / 
                (float) (characterLimitsSettings.MaxValue - startingValue)
            );
        }
    }
}
