using System;

using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Lull.Exercise.Executors;
using Vellezo.Dorvevan.Lull.Exercise.Handlers;
using Vellezo.Dorvevan.Lull.Exercise.Improvers;
using Vellezo.Dorvevan.Lull.Exercise.MessageMakers;

namespace Vellezo.Dorvevan.Characters.Workout
{
    /// <summary>
    /// Makes the potential benefits of a workout on the player's attributes
    /// </summary>
    public class PotentialAttributeBenefitFactory
    {
        private readonly IPlayer player;
        private readonly WorkoutDifficulty workoutDifficulty;
        private readonly AttributeIncreaseMessage increaseMessage;

        public PotentialAttributeBenefitFactory(IPlayer player, WorkoutDifficulty workoutDifficulty, AttributeIncreaseMessage increaseMessage)
        {
            this.player = player;
            this.workoutDifficulty = workoutDifficulty;
            this.increaseMessage = increaseMessage;
        }

        /// <summary>
        /// Makes the benefit for one attribute
        /// </summary>
        /// <param name="currentValue">Reads the current attribute value</param>
        /// <param name="startingValue">Reads the attribute value at the career start</param>
        /// <param name="improvement">Improves the attribute</param>
        /// <param name="message">Selects the attribute increase message</param>
        public PotentialBenefit MakeBenefit(Func<IAttributeSet, int> currentValue, Func<InitialExercisableAttributes, int> startingValue,
            Action<IAttributeSet> improvement, Func<AttributeIncreaseMessage, Func<ILocalizer, string>> message)
        {
            IExerciseExecutor executor = new AttributeExerciseExecutor(workoutDifficulty,
                () => currentValue(player.Attributes),
                () => startingValue(player.ExercisableAttributesStartingValues));

            IExerciseImprover improver = new AttributeExerciseImprover(player.Attributes, improvement);

            IImprovementMessageMaker messageMaker = new AttributeImprovementMessageMaker(increaseMessage, message);

            return new PotentialBenefit(executor, improver, messageMaker);
        }
    }
}
