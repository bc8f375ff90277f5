/*
 * Tests the training activities: sparring with a focus slider and an opinion requirement,
 * practice, javelin training and the natural-swordsman coefficient. Each test calls Start for a
 * fresh player with sword 10, shield 10 and javelin 5, collects alerts, builds one trainer
 * inactive, wakes it and calls Exercise once. The tests then check the skills, the single alert
 * text and the activity tracker's counts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Trackers;
using Vellezo.Dorvevan.Characters.Training;
using Vellezo.Dorvevan.Characters.Training.UI;
using Vellezo.Dorvevan.Combat.Settings;
using Xunit;
using static Dorvevan.Tests.Lull.LullWorld;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Lull
{
    public class TrainingTests
    {
        /// <summary>
        /// With no localization, the skill keys appear as they are, so an increase reads "SWORD
        /// improved".
        /// </summary>
        private static TrainingTextFeedback Messages() =>
            Asset<TrainingTextFeedback>().Set("exerciseMessage", "You train").Set("noImprovementMessage", "No progress")
                .Set("increaseMessage", Asset<SkillIncreaseMessage>()
                    .Set("skillLocalizationKeys", Asset<SkillLocalizationKeys>().Set("shortSword", "SWORD").Set("shield", "SHIELD").Set("javelin", "JAVELIN"))
                    .Set("skillIncreasedTemplate", "[SKILL] improved").Set("skillNamePlaceHolder", "SKILL").Set("noticeEmbellisher", Embellisher()));

        /// <summary>
        /// No training intervals, so only trainingBase applies: 1 in sparring, 0 in the failing
        /// practice and 0.4 in the enhancement test.
        /// </summary>
        private static TrainingDifficulty Difficulty(float chance) =>
            Asset<TrainingDifficulty>().Set("trainingBase", new TrainingValueBase().Set("maxTrainableValue", 20).Set("successChance", chance))
                .Set("trainingIntervals", new List<TrainingValueInterval>());

        /// <summary>
        /// A coefficient of 2 turns the base chance of 0.4 into the 0.8 expected for a natural
        /// swordsman.
        /// </summary>
        private static TrainingEnhancementCoefficient Enhancement() => Asset<TrainingEnhancementCoefficient>().Set("coefficient", 2f);

        // Sparring: the comrades accept to spar from the opinion lower bound up; the slider focuses on shield (0), both (0.5) or sword (1).
        private static SparTrainer Sparring(float focus, int opinionLowerBound = -100)
        {
            // With the unfocused multiplier at 0, a slider at 0 or 1 leaves the other skill
            // unchanged, while 0.5 raises both.
            var slider = Inactive<SparringFocusSlider>().Set("focusedMultiplier", 1f).Set("unfocusedMultiplier", 0f);
            var sld = slider.gameObject.AddComponent<Slider>();
            // The value is set while the slider is still inactive, before it wakes.
            sld.value = focus;
            slider.Set("sldFocus", sld).Wake();
            // The default lower bound of -100 lets a comrades score of 0 pass. The rebuff test
            // raises it to 0 against a score of -50.
            return Inactive<SparTrainer>().Set("rebuffedMessage", "Rebuffed").Set("trainingMessages", Messages())
                .Set("feedbackMaker", WorkoutTests.FeedbackMaker()).Set("opinionFeedbackMaker", WorkoutTests.FeedbackMaker())
                .Set("opinionRequirement", Asset<OpinionRequirement>().Set("opinionLowerBound", opinionLowerBound).Set("opinionUpperBound", 0))
                .Set("trainingDifficulty", Difficulty(1f)).Set("focusSlider", slider).Set("enhancementCoefficient", Enhancement())
                .Wake();
        }

        [Theory]
        [InlineData(0.5f, 11, 11)]
        [InlineData(1f, 11, 10)]
        [InlineData(0f, 10, 11)]
        public void SparringImprovesSwordAndShieldOrOnlyTheFocusedOne(float focus, int sword, int shield)
        {
            var player = Start(comrades: 0);
            var alerts = Alerts();

            Sparring(focus).Exercise();

            Assert.Equal(sword, player.Skills.ShortSword);
            Assert.Equal(shield, player.Skills.Shield);
            // One alert carries the whole result, so when both skills rise both increases appear
            // in that same message.
            Assert.Equal(sword > 10, alerts.Single().Contains("SWORD improved"));
            Assert.Equal(shield > 10, alerts.Single().Contains("SHIELD improved"));
            // The exercise is counted once under MeleeTraining whatever the focus.
            Assert.Equal(1, player.ActivityTracker.MakeSaveData().ExercisesDone.Single(e => e.ActivityType == ActivityType.MeleeTraining).Quantity);
        }

        [Fact]
        public void DislikedComradesRebuffTheSparring()
        {
            var player = Start(comrades: -50);
            var alerts = Alerts();

            // The score of -50 is below the lower bound of 0, so the sword stays at 10. The single
            // alert still carries the feedback maker's low-chance text.
            Sparring(0.5f, opinionLowerBound: 0).Exercise();

            Assert.Equal(10, player.Skills.ShortSword);
            Assert.StartsWith("Rebuffed", alerts.Single());
            Assert.Contains("Poor chances", alerts.Single());
        }

        [Theory]
        [InlineData(true, 0.8f)]
        [InlineData(false, 0.4f)]
        public void NaturalSwordsmanTrainsTheSwordFaster(bool naturalSwordsman, float expectedChance)
        {
            var player = Start();
            player.PlayerEnhancement.NaturalSwordsman = naturalSwordsman;
            var enhancer = new TrainingEnhancer(Enhancement(), player.PlayerEnhancement, SkillEnhancementType.NaturalSwordsman);

            // Skill 10 is below the trainable maximum of 20. The assertion allows 3 decimal places
            // for float error.
            Assert.Equal(expectedChance, Difficulty(0.4f).SuccessChance(10, enhancer.EnhancementCoefficient()), 3);
        }

        [Fact]
        public void PracticeFailureIsRecordedAsAFailedMeleeTraining()
        {
            var player = Start();
            var alerts = Alerts();
            var practice = Inactive<PracticeTrainer>().Set("trainingMessages", Messages()).Set("feedbackMaker", WorkoutTests.FeedbackMaker())
                .Set("trainingDifficulty", Difficulty(0f)).Set("enhancementCoefficient", Enhancement()).Wake();

            // A success chance of 0 gives no increase, and the attempt is counted under
            // ExercisesFailed for MeleeTraining.
            practice.Exercise();

            Assert.Equal(10, player.Skills.ShortSword);
            Assert.Contains("No progress", alerts.Single());
            Assert.Equal(1, player.ActivityTracker.MakeSaveData().ExercisesFailed.Single(e => e.ActivityType == ActivityType.MeleeTraining).Quantity);
        }

        [Fact]
        public void JavelinTrainingBelowCoordinationRestsOnTheCheck()
        {
            var player = Start();
            var alerts = Alerts();
            // The base improvement chance is 0 and the checker always succeeds, so the javelin's
            // rise from 5 to 6 comes from the check. The player's javelin of 5 is below its
            // coordination of 10.
            var training = Asset<JavelinTraining>().Set("baseImprovementChance", 0f).Set("checker", Checker(100))
                .Set("characterLimitsSettings", Asset<CharacterLimitsSettings>().Set("maxValue", 20));
            var javelin = Inactive<JavelinTrainer>().Set("trainingMessages", Messages()).Set("feedbackMaker", WorkoutTests.FeedbackMaker())
                .Set("javelinTraining", training).Wake();

            javelin.Exercise();

            Assert.Equal(6, player.Skills.Javelin);
            Assert.Contains("JAVELIN improved", alerts.Single());
        }
    }
}
