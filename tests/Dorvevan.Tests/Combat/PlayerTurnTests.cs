/*
 * Drives the player's turn through the combat UI. It covers the target the UI picks and passes on,
 * and the choice of an action by button, through a sub-action's detailed choice or by hotkey. It
 * then checks the command the player's action handler raises once an action is picked. Each test
 * provides the input tracker, builds the combat UI and an arena with the player and AI foes, lets
 * a frame pass, starts the combat and only then acts. Commands are caught on the handler's Command
 * event, so a null or a count tells whether the UI launched anything.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Characters.Generators.Spawn;
using Vellezo.Dorvevan.Combat;
using Vellezo.Dorvevan.Combat.ActionHandlers;
using Vellezo.Dorvevan.Combat.PreliminaryLosses;
using Vellezo.Dorvevan.Combat.Actions.Types;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.Depictions;
using Vellezo.Dorvevan.Combat.UI.Buttons;
using Vellezo.Dorvevan.Combat.UI.Effects;
using Vellezo.Dorvevan.Combat.UI.Messages;
using Vellezo.Dorvevan.Combat.UI.Stats.Texts;
using Vellezo.Dorvevan.Combat.UI.Targeting;
using Vellezo.Dorvevan.Combat.UI.Texts;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Interface.UInput.Triggers;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Xunit;
using static Dorvevan.Tests.Combat.Scene;
using Vellezo.Dorvevan.Host;

namespace Dorvevan.Tests.Combat
{
    public class PlayerTurnTests
    {
        // The combat UI started as the combat starts it, once the fighters have entered.
        // The first scene's recover, the one action offered.
        private static ActionTypes Recover() => Offered(FirstScene.Recover(Tests.Actions.Arena.Settings()));

        /// <summary>
        /// Subscribes to IngressCompleted before starting the combat, so no fighter's entry is
        /// missed. It then steps the stage until it has counted as many entries as there are
        /// enemies, so every foe is on the field before a test targets or acts.
        /// </summary>
        private static void StartCombat(CombatUI ui, PlayerCharacter player, params Character[] enemies)
        {
            int entered = 0;
            ui.IngressCompleted += (s, e) => entered++;
            ui.StartCombat(player, enemies, new ICharacter[0]);
            // the player acts within the combat's context, as the combat hands it to him
            player.ActionHandler.SetContextInfo(CombatScene.Context(CombatType.Normal));
            Management.Stage.StepUntil(() => entered == enemies.Length);
        }

        [Fact]
        public void TheFirstEnemyOnTheFieldIsTargetedAndWhenHeFallsTheTargetPassesToTheNext()
        {
            ProvideInputTracker();
            var ui = CombatScene.CombatUI();
            var player = Arena.Player<UIActionHandler>(h => h.Set("combatUI", ui).Set("accessibleActions", Recover()));
            var first = Arena.Npc<AIActionHandler>("First", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword));
            var second = Arena.Npc<AIActionHandler>("Second", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword));
            Arena.Face(player, first, second);
            // One frame passes with the fighters facing each other before the combat starts.
            Frames.Step();
            var targets = (TargetSelectionGroup)ui.Get("targetSelectionGroup");

            StartCombat(ui, player, first, second);
            // The first enemy handed to StartCombat is the first target.
            Assert.Same(first, targets.CurrentTarget);

            // No frame is stepped after this: the target moves to the second enemy as soon as the
            // first's health is set to zero.
            first.Stats.Health = 0;

            Assert.Same(second, targets.CurrentTarget);
        }

        // The first scene's actions, over the combat scene's settings.
        private static ActionTypes Offered(ActionType action) => Asset<ActionTypes>(a => a.Set("actions", new List<ActionType> { action }));

        [Fact]
        public void AnActionWithSubActionsOpensTheirChoiceWithTheEstimatesAgainstTheTarget()
        {
            ProvideInputTracker();
            var ui = CombatScene.CombatUI();
            // The only action offered is the feint, which opens sub-actions instead of issuing a
            // command at once.
            var player = Arena.Player<UIActionHandler>(h => h.Set("combatUI", ui).Set("accessibleActions", Offered(FirstScene.Feint(Tests.Actions.Arena.Settings()))));
            var enemy = Arena.Npc<AIActionHandler>("Enemy", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword));
            Arena.Face(player, enemy);
            Frames.Step();
            StartCombat(ui, player, enemy);
            CommandEventArgs command = null;
            player.ActionHandler.Command += (s, e) => command = e;
            player.ActionHandler.SetContextInfo(CombatScene.Context(CombatType.Normal));

            player.ActionHandler.Act();
            var choices = (ActionChoiceContainer)ui.Get("choiceContainer");
            // Clicking the feint's single button swaps the choice container for the detailed one.
            choices.GetContainedActionButtons().Single().GetComponent<Button>().onClick.Invoke();

            Assert.False(choices.IsActive);
            var detailed = choices.DetailedChoiceContainer;
            Assert.True(detailed.IsOpen);
            var subButton = detailed.GetContainedActionButtons().Single();
            Assert.Equal("feint.quick", ((Text)subButton.Get("text")).text);
            // Only each estimate's label, the text before the colon, is compared; the values after
            // it are left out.
            Assert.Equal(new[] { "ESTIMATE_HIT", "ESTIMATE_CHECK" }, subButton.GetComponentsInChildren<ActionTextEstimate>().Select(e => e.GetComponent<Text>().text.Split(':')[0]));
            // Opening the detailed choice issues no command yet.
            Assert.Null(command);

            subButton.GetComponent<Button>().onClick.Invoke();

            // The sub-action's click issues the feint command and closes the detailed choice.
            Assert.Equal("FeintActionCommand", command.ActionCommand.GetType().Name);
            Assert.False(detailed.IsOpen);
        }

        [Fact]
        public void ThePlayerChoosesHisActionOnTheCombatUIAndItIsHandedOnAsHisCommand()
        {
            ProvideInputTracker();
            var ui = CombatScene.CombatUI();
            var player = Arena.Player<UIActionHandler>(h => h.Set("combatUI", ui).Set("accessibleActions", Recover()));
            var enemy = Arena.Npc<AIActionHandler>("Enemy", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword));
            Arena.Face(player, enemy);
            Frames.Step();
            StartCombat(ui, player, enemy);
            // The stance is set to 0.4 before he acts, and the recover estimate below is checked
            // against it.
            player.Stats.Stance = 0.4f;
            CommandEventArgs command = null;
            player.ActionHandler.Command += (s, e) => command = e;

            player.ActionHandler.Act();

            var choices = (ActionChoiceContainer)ui.Get("choiceContainer");
            Assert.True(choices.IsActive);
            var button = choices.GetContainedActionButtons().Single();
            Assert.Equal("action.recover", ((Text)button.Get("text")).text);
            // Here the estimate text is checked whole: label, colon and percentage.
            Assert.Equal("ESTIMATE_RECOVER:100%", button.GetComponentInChildren<ActionTextEstimate>().GetComponent<Text>().text);
            // Showing the choices commands nothing; only the click does.
            Assert.Null(command);

            button.GetComponent<Button>().onClick.Invoke();

            Assert.Equal("RecoverActionCommand", command.ActionCommand.GetType().Name);
        }

        [Fact]
        public void TheActionHotkeyLaunchesTheActionOnlyWhileTheChoiceContainerIsOpen()
        {
            ProvideInputTracker();
            var ui = CombatScene.CombatUI();
            var player = Arena.Player<UIActionHandler>(h => h.Set("combatUI", ui).Set("accessibleActions", Recover()));
            var enemy = Arena.Npc<AIActionHandler>("Enemy", Arena.Weapon("gladius", 2, WeaponSkillType.ShortSword));
            Arena.Face(player, enemy);
            Frames.Step();
            StartCombat(ui, player, enemy);
            player.Stats.Stance = 0.4f;
            // Commands are counted, so a launch while the container is closed would show up as one
            // too many.
            int commands = 0;
            player.ActionHandler.Command += (s, e) => commands++;
            var choices = (ActionChoiceContainer)ui.Get("choiceContainer");

            player.ActionHandler.Act();
            // A frame passes after Act, before the container is closed.
            Frames.Step();
            choices.Close();
            // With the container closed, E launches nothing.
            Press(KeyCode.E);
            Assert.Equal(0, commands);

            // Shown again, the container lets the same key launch the recover once.
            choices.Show();
            Press(KeyCode.E);
            Assert.Equal(1, commands);
        }

        /// <summary>
        /// Holds the key down for one stepped frame and then releases it, so each call is a single
        /// key-down seen on that frame.
        /// </summary>
        private static void Press(KeyCode key)
        {
            Input.keysDown.Add(key);
            Frames.Step();
            Input.keysDown.Clear();
        }
    }
}
