/*
 * Drives a single short sword practice exercise for the player. Awake builds the whole pipeline
 * once from the player's skills, enhancements and activity tracker. That pipeline has an executor
 * that rolls against the training difficulty using the current short sword value and the
 * NaturalSwordsman enhancement, an improver that increments the skill, a message maker for the
 * increase text and a recorder that logs failures as melee training. Exercise then runs that
 * handler and passes its output straight to the alert dispatcher.
 */
namespace Vellezo.Dorvevan.Characters.Training
{
    using Vellezo.Dorvevan.Interface.Localization;
    using Vellezo.Dorvevan.Lull.Exercise;
    using Vellezo.Dorvevan.Lull.Exercise.Executors;
    using Vellezo.Dorvevan.Lull.Exercise.FailureRecorders;
    using Vellezo.Dorvevan.Lull.Exercise.Feedback;
    using Vellezo.Dorvevan.Lull.Exercise.Handlers;
    using Vellezo.Dorvevan.Lull.Exercise.Improvers;
    using Vellezo.Dorvevan.Lull.Exercise.MessageMakers;
    using Vellezo.Dorvevan.Management.Alerts;
    using Vellezo.Dorvevan.Rng;
    using UnityEngine;

    public class PracticeTrainer : MonoBehaviour, IExerciser
    {
        [SerializeField]
        private TrainingTextFeedback trainingMessages;

        [SerializeField]
        private ExerciseFeedbackMaker feedbackMaker;

        [Header("Difficulty"), Space(10)]
        [SerializeField]
        private TrainingDifficulty trainingDifficulty;

        [SerializeField, Tooltip("Used to determine the difficulty coefficient if the player has the appropriate skill enhancement")]
        private TrainingEnhancementCoefficient enhancementCoefficient;

        private IExerciseHandler trainingHandler;

        /// <summary>
        /// Depends on Awake having built trainingHandler. The handler's result is dispatched
        /// unchanged, with no opinion roll in front of it.
        /// </summary>
        public void Exercise()
        {
            AlertDispatcher.Dispatch(this.trainingHandler.RunExercise(this.trainingMessages));
            Debug.Log($"Short sword skill: {PlayerLocator.GetPlayer().Skills.ShortSword}");
        }

        private void Awake()
        {
            IPlayer player = PlayerLocator.GetPlayer();
            Characters.Skills.ISkillSet charSkills = player.Skills;

            // Passes a NullTrainingFocusReader where the sparring trainer passes a reader backed
            // by the focus slider, so this exercise has no slider to set.
            IExerciseExecutor trainingExecutor = new SkillExerciseExecutor(this.trainingDifficulty, charSkills, skills => skills.ShortSword, new NullTrainingFocusReader(),
                new TrainingEnhancer(this.enhancementCoefficient, player.PlayerEnhancement, Characters.Enhancement.SkillEnhancementType.NaturalSwordsman));

            IExerciseImprover trainingImprover = new SkillExerciseImprover(charSkills, (skills) => skills.ShortSword++);

            IImprovementMessageMaker messageMaker = new SkillImprovementMessageMaker(this.trainingMessages.IncreaseMessage, m => m.ComposeMessageShortSword);

            IExerciseFailureRecorder failureRecorder = new ExerciseFailureRecorder(player.ActivityTracker, Characters.Trackers.ActivityType.MeleeTraining);

            trainingHandler = new SingleExerciseHandler(trainingExecutor, trainingImprover, messageMaker, this.feedbackMaker, failureRecorder);
        }

        private void OnValidate()
        {
        }
    }
}
