/*
 * Passes the current and starting attribute values to the workout difficulty. Both values are read
 * through delegates on every call, so the chance and the result use the values as they are at that
 * moment, not when the executor was built.
 */
using System;
using Vellezo.Dorvevan.Characters.Workout;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Lull.Exercise.Executors
{
    /// <summary>
    /// Works out one attribute against the value it had at the start of the career.
    /// </summary>
    public class AttributeExerciseExecutor : IExerciseExecutor
    {
        private readonly WorkoutDifficulty difficulty;
        private readonly Func<int> currentValue;
        private readonly Func<int> startingValue;

        public AttributeExerciseExecutor(WorkoutDifficulty difficulty, Func<int> currentValue, Func<int> startingValue)
        {
            this.difficulty = difficulty;
            this.currentValue = currentValue;
            this.startingValue = startingValue;
        }

        public float SuccessChance()
        {
            return difficulty.WorkoutChance(currentValue(), startingValue());
        }

        /// <summary>
        /// Only Execute draws from a random source, the one passed in; SuccessChance uses none.
        /// </summary>
        public bool Execute(IRandom random)
        {
            return difficulty.ExecuteWorkout(currentValue(), startingValue(), random);
        }
    }
}
