/*
 * Checks how combats end and how rounds move on. LaunchCombat builds a full first-scene combat
 * against one spawned barbarian; StepUntilFinished then waits for the static Combat.Finished
 * event, either after the rolled round runs out or when the last foe falls. Fight builds a bare
 * TurnHandler with one enemy and no allies, so PrepareRound can be driven by hand to check the
 * round, urge and rotation events. The remaining tests cover the timed-end factory, the rotation
 * end for a rank-0 player, and the score meter's skill raise after a battle.
 */
using System.Collections.Generic;
using UnityEngine;
using Vellezo.Dorvevan.Battle.Score;
using Vellezo.Dorvevan.Battle.Score.Goals;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Training;
using Vellezo.Dorvevan.Combat;
using System.Linq;
using UnityEngine.UI;
using Vellezo.Dorvevan.Combat.ActionHandlers;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Combat.Timers;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Rng;
using Dorvevan.Tests.Characters;
using Xunit;
using static Dorvevan.Tests.Combat.Scene;
using Dorvevan.Tests.Equipment;

namespace Dorvevan.Tests.Combat
{
    public class EndOfCombatTests
    {
        /// <summary>
        /// One frame is stepped after Face and before the TurnHandler is created, with one enemy
        /// and an empty ally list.
        /// </summary>
        private static (PlayerCharacter player, Character enemy, TurnHandler turns) Fight()
        {
            var player = Arena.Player<UIActionHandler>();
            var enemy = Arena.Npc<AIActionHandler>("Enemy", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword));
            Arena.Face(player, enemy);
            Frames.Step();
            return (player, enemy, new TurnHandler(player, new List<ICharacter> { enemy }, new List<ICharacter>(), Items.Asset<MultiActionChecker>()));
        }

        // A combat of the player against one barbarian, launched from its data asset as the narration launches it.
        private static (CombatUI ui, PlayerCharacter player, Character barbarian) LaunchCombat(int timedEndRound)
        {
            // Only this scene's combat maker listens to the end of combats (makers left by other tests' scenes are gone).
            typeof(Vellezo.Dorvevan.Combat.Combat).GetField("Finished", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            // The input tracker is provided before the combat UI is built.
            ProvideInputTracker();
            var ui = CombatScene.CombatUI();
            // Close In is the player's only accessible and ranged action, so the choice container
            // later holds a single button.
            var closeIn = Asset<ActionTypes>(a => a.Set("actions", new List<ActionType> { Vellezo.Dorvevan.Host.FirstScene.CloseIn() }));
            var player = Arena.Player<UIActionHandler>(h => h.Set("combatUI", ui).Set("accessibleActions", closeIn).Set("rangedActions", closeIn));
            var barbarian = Arena.Npc<AIActionHandler>("Barbarian", Arena.Weapon("axe", 2, WeaponSkillType.AxeMace));
            var maker = CombatScene.CombatMaker(ui, player);
            Frames.Step();
            // The barbarian is the enemy spawn template (quantity 1). With roundMin equal to
            // roundMax, the rolled end round is exactly timedEndRound. "Victory" is the narration
            // for a won combat.
            var data = CombatScene.Data(CombatType.Normal, barbarian,
                Asset<TimedEndCombatFactory>(f => f.Set("roundMin", timedEndRound).Set("roundMax", timedEndRound)
                    .Set("timedEndNarration", Asset<Narration>(n => n.Set("conversation", "Time is up")))),
                Asset<Narration>(n => n.Set("conversation", "Victory")));

            data.LaunchCombat(maker);
            // Steps until the choice container is active, meaning the player is being asked for an
            // action.
            Management.Stage.StepUntil(() => ((ActionChoiceContainer)ui.Get("choiceContainer")).IsActive);
            Frames.Step();
            // The fighter actually in combat is read from the enemy UI's current character.
            return (ui, player, (Character)ui.Get("enemyUI").Get("fighterUI").Get("currentCharacter"));
        }

        /// <summary>
        /// The handler is removed after the wait, so the static event keeps nothing from this test.
        /// </summary>
        private static void StepUntilFinished()
        {
            bool finished = false;
            System.EventHandler onFinished = (s, e) => finished = true;
            Vellezo.Dorvevan.Combat.Combat.Finished += onFinished;
            Management.Stage.StepUntil(() => finished);
            Vellezo.Dorvevan.Combat.Combat.Finished -= onFinished;
        }

        [Fact]
        public void ACombatWhoseTimeRunsOutEndsAfterItsRoundWithTheTimedEndNarration()
        {
            // With the end round at 1, one click on the single action completes round 1, and the
            // combat ends with "Time is up" and a recorded length of 1.
            var (ui, player, _) = LaunchCombat(timedEndRound: 1);

            ((ActionChoiceContainer)ui.Get("choiceContainer")).GetContainedActionButtons().Single().GetComponent<Button>().onClick.Invoke();
            StepUntilFinished();

            Assert.Equal("Time is up", PixelCrushers.DialogueSystem.DialogueManager.CurrentConversation);
            Assert.Equal(1, player.DefeatedEnemies.LastCombatLength);
            Assert.False(ui.gameObject.activeSelf);
        }

        [Fact]
        public void ACombatEndsInVictoryWhenTheLastFoeFalls()
        {
            var (ui, player, barbarian) = LaunchCombat(timedEndRound: 10);

            // Health 0 on the only foe ends the combat with the victory narration.
            barbarian.Stats.Health = 0;
            StepUntilFinished();

            Assert.Equal("Victory", PixelCrushers.DialogueSystem.DialogueManager.CurrentConversation);
            // Unity's == reports a destroyed object as null, so this checks the fallen barbarian
            // was destroyed.
            Assert.True(barbarian == null);
            Assert.False(ui.gameObject.activeSelf);
        }

        [Fact]
        public void RoundsFollowEachOtherUntilTheRotationWithAnUrgeBeforeIt()
        {
            var (_, _, turns) = Fight();
            var rounds = new List<int>();
            int urgedAtRound = 0;
            bool rotation = false;
            turns.StartRound += (s, e) => rounds.Add(e.Round);
            // Stores the number of rounds started so far plus one when the urge is raised; the
            // test expects 2 with a limit of 3 and an urge margin of 1.
            turns.AlmostRotation += (s, e) => urgedAtRound = rounds.Count + 1;
            turns.Rotation += (s, e) => rotation = true;
            turns.SetRoundLimit(3, 1);

            for (int i = 0; i < 3; i++)
            {
                turns.PrepareRound();
            }
            Assert.Equal(new[] { 1, 2, 3 }, rounds);
            Assert.Equal(2, urgedAtRound);
            Assert.False(rotation);

            // A fourth PrepareRound raises Rotation and starts no round, so the count stays at 3.
            turns.PrepareRound();
            Assert.True(rotation);
            Assert.Equal(3, rounds.Count);
        }

        /// <summary>
        /// The rolled round is always 8 because min equals max. urgeRoundsLeft 2 urges round 6 (8 −
        /// 2) but not round 5. Round 8 ends the combat without an urge.
        /// </summary>
        [Theory]
        [InlineData(5, false, false)]
        [InlineData(6, false, true)]
        [InlineData(8, true, false)]
        public void ATimedCombatEndsAtItsRolledRound(int round, bool ends, bool urged)
        {
            var factory = Asset<TimedEndCombatFactory>(f => f.Set("roundMin", 8).Set("roundMax", 8));
            var settings = Asset<RoundLimitsSettings>(s => s.Set("urgeRoundsLeft", 2));

            ITimedEndCombat timedEnd = factory.MakeTimedEnd(new UnityRandom());

            Assert.Equal(ends, timedEnd.IsRoundLimitReached(round));
            Assert.Equal(urged, timedEnd.IsRoundLimitAlmostReached(round, settings));
        }

        [Fact]
        public void ASimpleSoldierIsToldTheRotationEndsAndFallsBack()
        {
            // A rank-0 "miles" player with the first scene's rotations is expected to take the
            // fall-back callback, with the alerts ROTATION_END then ROTATION_NEXT in that order.
            var player = World.Player(ranks: World.Ranks(World.Rank(0, "miles").Set("rotationHandler", Vellezo.Dorvevan.Host.FirstScene.Rotations())));
            var alerts = new List<string>();
            System.EventHandler<AlertEventArgs> listener = (s, e) => alerts.Add(e.Message);
            AlertDispatcher.MessageDispatched += listener;
            string outcome = null;

            player.CurrentRotationEnd(() => outcome = "fall back", () => outcome = "keep fighting");
            player.NextRotationBegin();
            AlertDispatcher.MessageDispatched -= listener;

            Assert.Equal("fall back", outcome);
            Assert.Equal(new[] { "ROTATION_END", "ROTATION_NEXT" }, alerts);
        }

        /// <summary>
        /// Skills start at 40, each combat skill gains 2, and a bonus of 3 comes at a score goal of
        /// 10. Score 10 gives 40 + 2 + 3 = 45; score 9 gives 40 + 2 = 42.
        /// </summary>
        [Theory]
        [InlineData(10, 45)]
        [InlineData(9, 42)]
        public void AfterTheBattleTheScoreMeterRaisesTheCombatSkillsAndTheBonusOnlyIfItsGoalIsMet(int score, int skill)
        {
            var player = World.Player(skills: 40);
            var meter = World.Make<ScoreMeter>(m => m
                .Set("skillIncreaseMessage", Asset<SkillIncreaseMessage>(s => s.Set("skillLocalizationKeys", Items.Asset<SkillLocalizationKeys>())
                    .Set("skillIncreasedQtyTemplate", "skill up").Set("noticeEmbellisher", Items.Asset<NoticeEmbellisher>()))));
            meter.InitScoreMeter(2, Asset<SkillBonusGoal>(g => g.Set("skillBonus", 3).Set("scoreGoal", 10)), new DecorationGoal[0]);
            meter.AddScore(score, false);
            // Runs each alert's continue action at once, so the chained skill messages proceed
            // without any UI.
            System.EventHandler<AlertEventArgs> listener = (s, e) => e.ActionOnContinue?.Invoke();
            AlertDispatcher.MessageDispatched += listener;
            bool fulfilled = false;
            meter.Fullfilled += (s, e) => fulfilled = true;

            meter.ProcessAfterBattle(player, null, Translator());
            AlertDispatcher.MessageDispatched -= listener;

            // Fullfilled is raised whether or not the bonus goal was met.
            Assert.True(fulfilled);
            Assert.Equal(skill, player.Skills.ShortSword);
            Assert.Equal(skill, player.Skills.Javelin);
        }
    }
}
