/*
 * Runs a sparring session that can improve both short sword and shield. Awake builds one
 * multi-exercise handler holding two potential benefits, each with its own executor, improver and
 * message maker. Both benefits read the shared focus slider and share one failure recorder.
 * Exercise first rolls the comrades opinion requirement; on success it collects the handler's
 * alerts, otherwise a localized rebuffed message. In both cases it appends a line about the
 * opinion chance and dispatches everything as one batch.
 */
namespace Vellezo.Dorvevan.Characters.Training
{
    using System.Collections.Generic;
    using Vellezo.Dorvevan.Characters.Enhancement;
    using Vellezo.Dorvevan.Characters.Skills;
    using Vellezo.Dorvevan.Characters.Training.UI;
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

    public class SparTrainer : MonoBehaviour, IExerciser
    {
        [Header("Message templates")]
        [SerializeField]
        private string rebuffedMessage;

        [SerializeField]
        private string rebuffedNoChanceMessage;

        [SerializeField]
        private TrainingTextFeedback trainingMessages;

        [SerializeField, Tooltip("Feedback maker used for the training chance")]
        private ExerciseFeedbackMaker feedbackMaker;

        /// <summary>
        /// Used only for the line describing the opinion roll's chance, while feedbackMaker is
        /// handed to the handler for the training rolls.
        /// </summary>
        [SerializeField, Tooltip("Feedback maker used for the rebuffed chance")]
        private ExerciseFeedbackMaker opinionFeedbackMaker;

        [Header("Difficulty"), Space(10)]
        [SerializeField]
        private OpinionRequirement opinionRequirement;

        [SerializeField]
        private TrainingDifficulty trainingDifficulty;

        /// <summary>
        /// The same slider feeds both benefits through different readers, so one setting raises one
        /// skill's multiplier and lowers the other's.
        /// </summary>
        [SerializeField, Tooltip("Used to focus the sparring on either attack or defense, increasing the chance of success for one and decreasing it for the other (or the other way around)")]
        private SparringFocusSlider focusSlider;

        [SerializeField, Tooltip("Used to determine the difficulty coefficient if the player has the appropriate skill enhancement")]
        private TrainingEnhancementCoefficient enhancementCoefficient;

        private IExerciseHandler trainingHandler;

        /// <summary>
        /// Requires Awake to have run so trainingHandler exists. A failed opinion roll skips the
        /// handler entirely, so neither skill can improve and the handler's failure recorder is not
        /// reached.
        /// </summary>
        public void Exercise()
        {
            IPlayer player = PlayerLocator.GetPlayer();
            ILocalizer translator = TranslationLocator.Translator;
            IRandom random = RandomLocator.RandomGenerator;

            var alerts = new List<string>();

            if (this.opinionRequirement.Roll(player.PlayerOpinions.Comrades.Score, random))
                alerts.AddRange(this.trainingHandler.RunExercise(this.trainingMessages));
            else
                alerts.Add(translator.LocalizeKey(this.rebuffedMessage));

            // Recomputes the chance from the same comrades score instead of reusing the roll, so
            // the feedback describes the probability, not the outcome.
            var opinionChance = this.opinionRequirement.GetChance(player.PlayerOpinions.Comrades.Score);
            Debug.Log($"Opinion chance: {opinionChance}");
            alerts.Add(this.opinionFeedbackMaker.MakeFeedback(opinionChance, translator));
            AlertDispatcher.Dispatch(alerts);

            Debug.Log($"Short sword skill: {player.Skills.ShortSword}");
            Debug.Log($"Shield skill: {player.Skills.Shield}");
        }

        private void Awake()
        {
            // Both benefits are built against the same ISkillSet, so each improver changes the
            // value its executor reads on the next roll.
            ICollection<PotentialBenefit> potentialBenefits = new List<PotentialBenefit>();
            IPlayer player = PlayerLocator.GetPlayer();

            potentialBenefits.Add(this.MakeShortSwordBenefit(player.Skills, player.PlayerEnhancement));
            potentialBenefits.Add(this.MakeShieldBenefit(player.Skills, player.PlayerEnhancement));

            // One recorder is shared by both benefits and logs under melee training.
            IExerciseFailureRecorder failureRecorder = new ExerciseFailureRecorder(player.ActivityTracker, Characters.Trackers.ActivityType.MeleeTraining);

            this.trainingHandler = new MultiExerciseHandler(potentialBenefits, this.feedbackMaker, failureRecorder);
        }

        private PotentialBenefit MakeShortSwordBenefit(ISkillSet playerSkills, PlayerEnhancement playerEnhancement)
        {
            // The short sword benefit reads the slider's sword coefficient and checks the
            // NaturalSwordsman enhancement.
            IExerciseExecutor trainingExecutor = new SkillExerciseExecutor(this.trainingDifficulty, playerSkills, skills => skills.ShortSword, new SwordSparringFocusReader(this.focusSlider),
                new TrainingEnhancer(this.enhancementCoefficient, playerEnhancement, SkillEnhancementType.NaturalSwordsman));

            IExerciseImprover trainingImprover = new SkillExerciseImprover(playerSkills, skills => skills.ShortSword++);

            IImprovementMessageMaker messageMaker = new SkillImprovementMessageMaker(this.trainingMessages.IncreaseMessage, m => m.ComposeMessageShortSword);

            return new PotentialBenefit(trainingExecutor, trainingImprover, messageMaker);
        }

        private PotentialBenefit MakeShieldBenefit(ISkillSet playerSkills, PlayerEnhancement playerEnhancement)
        {
            // Mirrors the sword benefit but reads the shield coefficient and checks ShieldMaster,
            // which TrainingEnhancer handles as its second case.
            IExerciseExecutor trainingExecutor = new SkillExerciseExecutor(this.trainingDifficulty, playerSkills, skills => skills.Shield, new ShieldSparringFocusReader(this.focusSlider),
                new TrainingEnhancer(this.enhancementCoefficient, playerEnhancement, SkillEnhancementType.ShieldMaster));

            IExerciseImprover trainingImprover = new SkillExerciseImprover(playerSkills, skills => skills.Shield++);

            IImprovementMessageMaker messageMaker = new SkillImprovementMessageMaker(this.trainingMessages.IncreaseMessage, m => m.ComposeMessageShield);

            return new PotentialBenefit(trainingExecutor, trainingImprover, messageMaker);
        }

        private void OnValidate()
        {
            var errorMessage = "Missing field in " + this.name;
        }
    }
}
