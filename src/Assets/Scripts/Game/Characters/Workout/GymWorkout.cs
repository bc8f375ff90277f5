/*
 * Sets up and runs a gym session that can raise the player's Strength and Constitution. Awake
 * builds one benefit per attribute through a shared factory. It pairs them with the feedback maker
 * and a failure recorder inside a MultiExerciseHandler, which it keeps in workoutHandler. Exercise
 * then runs that handler with the training messages and passes its result to the alert dispatcher,
 * so Awake must have run before Exercise is called.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Trackers;
using Vellezo.Dorvevan.Lull.Exercise;
using Vellezo.Dorvevan.Lull.Exercise.Feedback;
using Vellezo.Dorvevan.Lull.Exercise.FailureRecorders;
using Vellezo.Dorvevan.Lull.Exercise.Handlers;
using Vellezo.Dorvevan.Management.Alerts;

namespace Vellezo.Dorvevan.Characters.Workout
{
    /// <summary>
    /// One entire gym workout
    /// </summary>
    class GymWorkout : MonoBehaviour, IExerciser
    {
        /// <summary>
        /// Output messages during workout execution
        /// </summary>
        [SerializeField]
        private WorkoutTextFeedback trainingMessages;

        /// <summary>
        /// Assigned in the inspector and only passed on to the handler in Awake.
        /// </summary>
        [SerializeField]
        private ExerciseFeedbackMaker feedbackMaker;

        [SerializeField, Header("Difficulty")]
        private WorkoutDifficulty workoutDifficulty;

        private IExerciseHandler workoutHandler;

        /// <summary>
        /// Depends on workoutHandler from Awake; before Awake it is null and this call throws.
        /// </summary>
        public void Exercise()
        {
            AlertDispatcher.Dispatch(
                workoutHandler.RunExercise(trainingMessages)
            );
            
            // Reads Strength after the run, so the log shows any increase the session just
            // applied.
            Debug.Log("STR: " + PlayerLocator.GetPlayer().Attributes.Strength);
        }

        private void Awake()
        {
            ICollection<PotentialBenefit> potentialBenefits = new List<PotentialBenefit>();
            IPlayer player = PlayerLocator.GetPlayer();

            // One factory binds the player, the difficulty and the increase message for both
            // benefits; trainingMessages must be assigned in the inspector, or reading
            // IncreaseMessage throws here.
            PotentialAttributeBenefitFactory benefitFactory = new PotentialAttributeBenefitFactory(
                player, 
                workoutDifficulty, 
                trainingMessages.IncreaseMessage
            );

            // Each benefit takes four lambdas: read the current value, read the same attribute
            // from the initial attributes, raise it by one, and pick that attribute's message
            // composer.
            potentialBenefits.Add(
                benefitFactory.MakeBenefit(
                    attributes => attributes.Strength,
                    (initialAttrs) => initialAttrs.Strength,
                    (attributes) => attributes.Strength++,
                    (m) => m.ComposeMessageStrength
                )
            );

            potentialBenefits.Add(
                benefitFactory.MakeBenefit(
                    attributes => attributes.Constitution,
                    (initialAttrs) => initialAttrs.Constitution,
                    (attributes) => attributes.Constitution++,
                    (m) => m.ComposeMessageConstitution
                )
            );

            // Failures are recorded on the player's activity tracker under ActivityType.Workout.
            IExerciseFailureRecorder failureRecorder = new ExerciseFailureRecorder(
                player.ActivityTracker, ActivityType.Workout
            );

            workoutHandler = new MultiExerciseHandler(
                potentialBenefits, 
                feedbackMaker,
                failureRecorder
            );
        }

        private void OnValidate()
        {}
    }
}
