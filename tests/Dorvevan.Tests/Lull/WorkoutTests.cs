/*
 * Tests the workout exercisers and how workout difficulty is worked out. Workout finds a workout
 * class by name and adds it to an inactive GameObject. It fills the component's messages, feedback
 * maker and difficulty, then activates the object and returns the component as an IExerciser. The
 * tests check the attributes raised, the single alert's text, the activity tracker's records, and
 * WorkoutChance for several current and starting values.
 */
using System;
using System.Linq;
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Trackers;
using Vellezo.Dorvevan.Characters.Workout;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Lull.Exercise;
using Xunit;
using static Dorvevan.Tests.Lull.LullWorld;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Lull
{
    public class WorkoutTests
    {
        /// <summary>
        /// Thresholds of 0.3 and 0.7 split a chance into poor, fair or good; the tests expect a
        /// chance of 1 to read "Good chances" and a chance of 0 to read "Poor chances".
        /// </summary>
        internal static ExerciseFeedbackMaker FeedbackMaker() =>
            Asset<ExerciseFeedbackMaker>().Set("lowChanceThreshold", 0.3f).Set("highChanceThreshold", 0.7f)
                .Set("lowChanceMessage", "Poor chances").Set("averageChanceMessage", "Fair chances").Set("highChanceMessage", "Good chances");

        private static IExerciser Workout(string workout, float baseChance)
        {
            // The type is looked up by name in the assembly of RunWorkout, so each name in the
            // test data must match a class in that namespace.
            var type = typeof(RunWorkout).Assembly.GetType("Vellezo.Dorvevan.Characters.Workout." + workout);
            var go = new GameObject(workout);
            // The object stays inactive while its fields are set, so Unity's activation callbacks
            // run only after the component is fully configured.
            go.SetActive(false);
            var attributeKeys = Asset<AttributeLocalizationKeys>().Set("strength", "STR").Set("endurance", "EDR").Set("constitution", "CON")
                .Set("quickness", "QCK").Set("coordination", "CRD");
            var messages = Asset<WorkoutTextFeedback>().Set("exerciseMessage", "You work out").Set("noImprovementMessage", "No progress")
                .Set("increaseMessage", Asset<AttributeIncreaseMessage>().Set("attributeLocalizationKeys", attributeKeys)
                    .Set("attributeIncreasedTemplate", "[ATTR] improved").Set("attributeNamePlaceHolder", "ATTR").Set("noticeEmbellisher", Embellisher()));
            go.AddComponent(type)
                .Set("trainingMessages", messages)
                .Set("feedbackMaker", FeedbackMaker())
                .Set("workoutDifficulty", Asset<WorkoutDifficulty>().Set("baseChance", baseChance)
                    .Set("characterLimitsSettings", Asset<CharacterLimitsSettings>().Set("maxValue", 20)));
            go.SetActive(true);
            return (IExerciser)go.GetComponent(type);
        }

        [Theory]
        [InlineData("GymWorkout", "STR", "CON")]
        [InlineData("RunWorkout", "QCK", "EDR")]
        [InlineData("SwimWorkout", "CRD", "EDR")]
        public void WorkoutImprovesItsAttributes(string workout, string first, string second)
        {
            var player = Start();
            var alerts = Alerts();

            // A base chance of 1 makes the workout succeed.
            Workout(workout, 1f).Exercise();

            Func<IAttributeSet, int> value = a => a.Strength + a.Constitution + a.QuicknessPlain + a.Endurance + a.Coordination;
            // The sum of the five attributes is checked rather than single values, so one expected
            // total serves all three workouts.
            Assert.Equal(52, value(player.Attributes));
            // Both improvements and the chance feedback must arrive in one alert, since Single
            // fails on any other count.
            Assert.Contains(first + " improved", alerts.Single());
            Assert.Contains(second + " improved", alerts.Single());
            Assert.Contains("Good chances", alerts.Single());
        }

        [Fact]
        public void FailedWorkoutIsRecordedAsAFailedExercise()
        {
            var player = Start();
            var alerts = Alerts();

            Workout("RunWorkout", 0f).Exercise();

            var tracker = player.ActivityTracker.MakeSaveData();
            // With a base chance of 0 nothing improves, so endurance stays at 10.
            Assert.Equal(10, player.Attributes.Endurance);
            Assert.Contains("No progress", alerts.Single());
            Assert.Contains("Poor chances", alerts.Single());
            // A failed workout is counted once as failed and also once as done.
            Assert.Equal(1, tracker.ExercisesFailed.Single(e => e.ActivityType == ActivityType.Workout).Quantity);
            Assert.Equal(1, tracker.ExercisesDone.Single(e => e.ActivityType == ActivityType.Workout).Quantity);
        }

        [Theory]
        [InlineData(10, 10, 0.5f)] // nothing gained yet: the base chance
        [InlineData(15, 10, 0.25f)] // the more gained, the harder
        [InlineData(20, 20, 0f)]   // born at the limit: no chance
        public void WorkoutChanceShrinksTowardsTheLimit(int current, int starting, float expected)
        {
            var difficulty = Asset<WorkoutDifficulty>().Set("baseChance", 0.5f).Set("characterLimitsSettings", Asset<CharacterLimitsSettings>().Set("maxValue", 20));

            // The comparison is rounded to three decimal places. In the second case, 5 of the 10
            // points between the start and the limit of 20 are already gained, and the expected
            // chance is half the base.
            Assert.Equal(expected, difficulty.WorkoutChance(current, starting), 3);
        }
    }
}
