/*
 * Runs one javelin exercise for the player each time Exercise is called, by wiring a generic
 * single-exercise handler in Awake with javelin-specific parts: an executor built on the
 * JavelinTraining asset, a Javelin skill increment, the javelin message composer, and failure
 * recording under JavelinTraining in the player's ActivityTracker. Exercise depends on Awake
 * having run, since the handler is built there.
 */
using UnityEngine;

using Vellezo.Dorvevan.Lull.Exercise;
using Vellezo.Dorvevan.Lull.Exercise.Executors;
using Vellezo.Dorvevan.Lull.Exercise.Improvers;
using Vellezo.Dorvevan.Lull.Exercise.MessageMakers;
using Vellezo.Dorvevan.Lull.Exercise.FailureRecorders;
using Vellezo.Dorvevan.Lull.Exercise.Handlers;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Trackers;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Lull.Exercise.Feedback;
using Vellezo.Dorvevan.Characters.Stats;

namespace Vellezo.Dorvevan.Characters.Training {
    /// <summary>
    /// Training facility used to train the Javelin Skill for the Player Character
    /// </summary>
    public class JavelinTrainer : MonoBehaviour, IExerciser {
        [SerializeField]
        private TrainingTextFeedback trainingMessages;
        [SerializeField]
        private ExerciseFeedbackMaker feedbackMaker;

        [Space(10)]
        [SerializeField]
        private JavelinTraining javelinTraining;

        private IExerciseHandler trainingHandler;


        /// <summary>
        /// Complete one javelin exercise
        /// </summary>
        public void Exercise() {
            // Each call is one exercise; the handler's result goes straight to AlertDispatcher.
            AlertDispatcher.Dispatch(trainingHandler.RunExercise(trainingMessages));
            Debug.Log("Javelin skill: " + PlayerLocator.GetPlayer().Skills.Javelin);
        }


        private void Awake() {
            // The player is captured once here; the handler's parts keep this instance for the
            // object's lifetime.
            IPlayer player = PlayerLocator.GetPlayer();

            IExerciseExecutor executor = new JavelinExerciseExecutor(javelinTraining, player);
            // The lambda increments the Javelin skill on the skill set the improver is given.
            IExerciseImprover improver = new SkillExerciseImprover(player.Skills, (ISkillSet skills) => skills.Javelin++);
            IImprovementMessageMaker messageMaker = new SkillImprovementMessageMaker(trainingMessages.IncreaseMessage, (SkillIncreaseMessage m) => m.ComposeMessageJavelin);
            IExerciseFailureRecorder failureRecorder = new ExerciseFailureRecorder(player.ActivityTracker, ActivityType.JavelinTraining);

            trainingHandler = new SingleExerciseHandler(executor, improver, messageMaker, feedbackMaker, failureRecorder);
        }
        private void OnValidate() {
            
        }
    }
}
