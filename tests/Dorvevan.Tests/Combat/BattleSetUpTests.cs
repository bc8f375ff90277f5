/*
 * Checks battle setup. BattleInitializer instantiates its battle prefab as its first child and
 * passes on its hub narration, title, next lull scene and skill prize. The Continue button starts
 * the hub conversation, and the Lua BattleEnd function ends the battle and swaps Continue for End
 * Battle. The second test drives LockEquipmentController through the Lua BattlePhase variable,
 * with a chooser whose white-listed phases are 2 and 4.
 */
using System.Collections.Generic;
using PixelCrushers;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Battle;
using Vellezo.Dorvevan.Battle.Equipment;
using Vellezo.Dorvevan.Battle.Score;
using Vellezo.Dorvevan.Battle.Score.Goals;
using Vellezo.Dorvevan.Characters.LuaFunctions;
using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Inventory.UI;
using Dorvevan.Tests.Characters;
using Xunit;
using static Dorvevan.Tests.Combat.Scene;
using Dorvevan.Tests.Equipment;

namespace Dorvevan.Tests.Combat
{
    public class BattleSetUpTests
    {
        /// <summary>
        /// One ScoreMeter component is referenced by both the board choice and the gateway, so
        /// score changes reach both.
        /// </summary>
        private static BattleInitGateway BattlePrefab()
        {
            return World.Make<BattleInitGateway>(g =>
            {
                var go = g.gameObject;
                var scoreMeter = go.AddComponent<ScoreMeter>();
                g.Set("boardChoice", go.AddComponent<BattleBoardChoice>()
                        .Set("btnContinue", Ui<Button>()).Set("btnEndBattle", Ui<Button>()).Set("scoreMeter", scoreMeter))
                    .Set("scoreMeter", scoreMeter)
                    .Set("lockEqController", go.AddComponent<LockEquipmentController>().Set("equipmentButton", Ui<Button>()))
                    .Set("titleLocalizeUI", go.AddComponent<LocalizeUI>());
            });
        }

        [Fact]
        public void TheBattleSceneMakesItsBoardFromItsInitializer()
        {
            // A player exists before the initializer is made.
            World.Player();
            var hub = Asset<Narration>(n => n.Set("conversation", "Battle hub"));
            // The test reads the instantiated battle right after Make, so the whole setup has run
            // by the time creation returns.
            var initializer = World.Make<BattleInitializer>(i => i
                .Set("battleHub", hub)
                .Set("battleTitle", "Battle of Pydna")
                .Set("nextLull", new SceneField().Set("sceneName", "Lull2"))
                .Set("battlePrefab", BattlePrefab())
                .Set("luaBattlePhasePrefab", World.Make<LuaBattleHelper>())
                .Set("battleSkillPrize", 2)
                .Set("skillBonusGoal", Items.Asset<SkillBonusGoal>())
                .Set("decorationGoals", new DecorationGoal[0])
                .Set("eqUnlockedBattlePhases", new List<int> { 2 }));

            // The initializer's first child is the instantiated copy, not the prefab object passed
            // in.
            var battle = initializer.transform.GetChild(0).GetComponent<BattleInitGateway>();
            var board = (BattleBoardChoice)battle.Get("boardChoice");
            Assert.Same(hub, board.Get("battleHub"));
            Assert.Equal("Lull2", board.Get("nextLullScene"));
            // The battleSkillPrize of 2 arrives as the score meter's basicSkillIncrease.
            Assert.Equal(2, ((ScoreMeter)battle.Get("scoreMeter")).Get("basicSkillIncrease"));
            Assert.Equal("Battle of Pydna", ((LocalizeUI)battle.Get("titleLocalizeUI")).Get("fieldName"));

            ((Button)board.Get("btnContinue")).onClick.Invoke();
            // Clicking Continue starts the hub conversation under its name "Battle hub".
            Assert.Equal("Battle hub", DialogueManager.CurrentConversation);

            // Calling BattleEnd from Lua marks the battle over, shows the End Battle button and
            // hides Continue.
            Lua.Run("BattleEnd()");
            Assert.True(board.BattleIsOver);
            Assert.True(((Button)board.Get("btnEndBattle")).gameObject.activeSelf);
            Assert.False(((Button)board.Get("btnContinue")).gameObject.activeSelf);
        }

        /// <summary>
        /// Phase 1 is not in the white list {2, 4}, so the button stays locked; phase 2 is in it,
        /// so the button becomes interactable.
        /// </summary>
        [Theory]
        [InlineData(1, false)]
        [InlineData(2, true)]
        public void EquipmentIsUnlockedOnlyInTheWhiteListedBattlePhases(int phase, bool unlocked)
        {
            var button = Ui<Button>();
            var controller = World.Make<LockEquipmentController>(c => c.Set("equipmentButton", button));
            // The chooser gets its own list {2, 4}, independent of any initializer.
            controller.InitEqLockChooser(new BattlePhaseEqLockChooser(new List<int> { 2, 4 }));

            // The phase is set as a Lua variable, and one frame is stepped so the controller can
            // pick up the change before the button is checked.
            Lua.Run($"Variable[\"BattlePhase\"] = {phase}");
            Frames.Step();

            Assert.Equal(unlocked, button.interactable);
        }
    }
}
