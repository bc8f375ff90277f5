using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat;
using Vellezo.Dorvevan.Combat.PreliminaryLosses;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Interface.UInput;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Rng;
using Dorvevan.Tests.Actions;
using Xunit;
using static Dorvevan.Tests.Management.Stage;

namespace Dorvevan.Tests.Startup
{
    // The player's own actions, clicked on the first scene's combat UI in a battle launched after a new game.
    public class PlayerActionsTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the data folders are set before
        /// StartGame.
        /// </summary>
        private readonly StartTests start = new StartTests();
        private readonly PlayerCharacter player;
        private readonly ActionChoiceContainer choices;

        public PlayerActionsTests()
        {
            player = StartTests.NewGame(StartTests.StartGame());
            choices = (ActionChoiceContainer)GameObject.Find("GameManagement").GetComponent<CombatMaker>().Get("combatUI").Get("choiceContainer");
            // Messages from the start are cleared, so the checks see only this test's.
            Arena.Messages.Clear();
            // Every check lands, as in FightShippedBattle.
            RandomLocator.ProvideRandomGenerator(new Dice(true));
        }

        public void Dispose()
        {
            start.Dispose();
        }

        // Waits for the player's choices, then clicks the action of that label.
        private void Click(string action)
        {
            // Waits until the choices are shown and one of them has this label.
            StepUntil(() => choices.IsActive && choices.GetContainedActionButtons().Any(b => ((Text)b.Get("text")).text == action));
            choices.GetContainedActionButtons().First(b => ((Text)b.Get("text")).text == action).GetComponent<Button>().onClick.Invoke();
        }

        // The shipped battle's data, as the combat loader loads it, for a test to change as another battle's data would be.
        private static CombatContextData ShippedBattleData() =>
            AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "Combats", "hispania")).LoadAsset<CombatContextData>("first_skirmish");

        [Fact]
        public void ThePlayerThrowsAPilumInTheOpeningOfABattleThatAllowsASecondThrow()
        {
            // the shipped battle allows none: the same battle, its data allowing it, launched as the combat loader launches it
            var battle = ShippedBattleData().Set("canSecondThrow", true);
            // Launched as the combat loader launches it, not through a sequence.
            battle.LaunchCombat(GameObject.Find("GameManagement").GetComponent<CombatMaker>());

            Click("action.throw");
            StepUntil(() => Arena.Messages.Contains("throw.success"));

            // The starting kit holds two javelins, and one is thrown.
            Assert.Equal(1, player.Inventory.Javelin.Javelins);
        }

        [Fact]
        public void AnEffectiveFirstThrowTiresTheEnteringEnemy()
        {
            // the shipped battle, its data opening it with a first throw at one of its enemies
            var battle = ShippedBattleData();
            // The throw aims at the battle's own enemy spawner, with a difficulty of 40.
            battle.Set("firstThrow", ScriptableObject.CreateInstance<FirstJavelinThrow>().Set("targetSpawnerFactory", battle.EnemySpawnerFactory).Set("onTargetDifficulty", 40));
            var combatMaker = GameObject.Find("GameManagement").GetComponent<CombatMaker>();
            var enemyUI = (FighterUI)combatMaker.Get("combatUI").Get("enemyUI").Get("fighterUI");

            battle.LaunchCombat(combatMaker);
            StepUntil(() => enemyUI.CurrentCharacter != null);

            // the throw kills its target: the first scene's fatigue for one effective throw
            Assert.Equal(5, enemyUI.CurrentCharacter.Stats.Fatigue);
        }

        [Fact]
        public void HoldingCtrlShowsTheOfferedActionsHotkeysUntilReleased()
        {
            PixelCrushers.DialogueSystem.DialogueManager.PlaySequence("LaunchCombat(hispania, first_skirmish)");
            StepUntil(() => choices.IsActive);
            // The hotkey texts shown at this moment.
            string[] Shown() => choices.GetComponentsInChildren<HotkeyPanel>().Select(p => ((Text)p.Get("txtHotkeyDisplay")).text).ToArray();

            // The key is added to keysDown for the frame it goes down, and to keysUp for the frame
            // it is released.
            Input.keysDown.Add(KeyCode.LeftControl);
            Frames.Step();
            // Only one offered action shows a hotkey, "C".
            Assert.Equal(new[] { "C" }, Shown());
            Input.keysUp.Add(KeyCode.LeftControl);
            Frames.Step();
            Assert.Empty(Shown());
        }

        [Fact]
        public void ThePlayerRecoversHisStanceInTheMeleeOfTheShippedBattle()
        {
            PixelCrushers.DialogueSystem.DialogueManager.PlaySequence("LaunchCombat(hispania, first_skirmish)");
            Click("ACTION_CLOSE_IN");
            // Stance is lowered after closing in, so recovering has to raise it.
            player.Stats.Stance = 0.5f;

            Click("action.recover");
            StepUntil(() => Arena.Messages.Contains("recover.success"));

            Assert.True(player.Stats.Stance > 0.5f);
        }

        [Fact]
        public void AgainstAPhalanxThePlayerIsGivenTheHintsOnceAndPushes()
        {
            var alerts = new List<string>();
            EventHandler<AlertEventArgs> onAlert = (s, e) => alerts.Add(e.Message);
            // Subscribed before the launch so no hint is missed. It is unsubscribed before the
            // asserts because the event is static.
            AlertDispatcher.MessageDispatched += onAlert;
            // the shipped battle, its data making it a battle against a phalanx
            var battle = ShippedBattleData().Set("combatType", CombatType.VsPhalanx);
            battle.LaunchCombat(GameObject.Find("GameManagement").GetComponent<CombatMaker>());

            Click("ACTION_CLOSE_IN");
            Click("action.push");
            StepUntil(() => Arena.Messages.Contains("push.opening"));
            AlertDispatcher.MessageDispatched -= onAlert;

            // Each hint comes once, in this order.
            Assert.Equal(new[] { "HINT_PHALANX_PUSH", "HINT_PHALANX_DECOY" }, alerts);
        }
    }
}
