/*
 * Tests the Lua functions that dialogues call. Retirement ends the career with a hall of fame
 * entry, removes the saved game and loads the retirement scene; ObtainShield with an unknown id
 * keeps the held shield; CheckFeedback and CheckFeedbackWgt format the checked trait's name in a
 * colour. Player and persistence setup comes from GamePersistenceTests.
 */
using System;
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Dorvevan.Tests.Equipment;
using Vellezo.Dorvevan.Characters.LuaFunctions;
using Vellezo.Dorvevan.Characters.LuaFunctions.Data;
using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.HallOfFame;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Serializers;
using Dorvevan.Tests.Characters;
using Xunit;

namespace Dorvevan.Tests.Management
{
    public class LuaFunctionsTests : IDisposable
    {
        private readonly IDisposable data = Stage.TempData();

        public LuaFunctionsTests() => Stage.OpenManagementScene();

        public void Dispose() => data.Dispose();

        [Fact]
        public void RetirementAskedByADialogueEndsTheCareerAndLoadsTheRetirementScene()
        {
            var player = GamePersistenceTests.Player(100);
            var (persistence, flagger) = GamePersistenceTests.MakeGamePersistence(player, GamePersistenceTests.FileSerializer());
            SceneChangeTests.LoadAndWait("Lull", flagger);
            persistence.Save();
            // CurrentCampaign is set to 2 before Retirement is called; the entry's money score is
            // then expected as 200 for a player created with 100.
            Lua.Run("Variable[\"CurrentCampaign\"] = 2");
            // Retirement is expected to use the retirement scene, not the next campaign scene.
            World.Make<LuaAfterCampaign>(l => l.Set("retirementScene", new SceneField().Set("sceneName", "Retirement"))
                .Set("nextCampaignScene", new SceneField().Set("sceneName", "Africa")));

            Lua.Run("Retirement(\"campaign_hispania\")");
            Stage.StepUntil(() => !flagger.IsInputDisabled);
            Frames.Step();

            var entry = ((HallOfFameSerializer)player.Get("hofHandler").Get("hallOfFameSerializer")).GetCurrentHallOfFame().Entries[0];
            Assert.Equal(SavedGameOverReason.Retired, entry.GameOverReason);
            // The Retirement argument becomes the entry's game over description.
            Assert.Equal("campaign_hispania", entry.GameOverDescription);
            Assert.Equal(200, entry.ScoreComponents.MoneyScore);
            Assert.False(persistence.HasSavedGame);
            Assert.Equal("Retirement", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void AnUnknownShieldGivenByADialogueLeavesTheHeldShield()
        {
            // The reset game state holds the scutum, which the unknown id must leave in place.
            Startup.StartTests.StartGame().Reset();

            Lua.Run("ObtainShield(\"no_such_shield\")");

            Assert.Equal("scutum", Vellezo.Dorvevan.Characters.PlayerLocator.GetPlayer().Inventory.Shield.HeldShield.ItemId);
        }

        [Theory]
        [InlineData("CheckFeedback(\"STR\")", "[<color=#FF0000FF>Strength</color>]")]
        [InlineData("CheckFeedbackWgt(\"STR\", 0.5)", "[<color=#80000080>Strength</color>]")]
        [InlineData("CheckFeedback(\"XYZ\")", "[<color=#FF0000FF>???</color>]")]
        public void CheckFeedbackNamesTheCheckedTraitInItsColour(string call, string expected)
        {
            Characters.World.ProvideLocalizer();
            var traits = Items.Asset<TraitNamesSet>().Set("traitNames", new List<TraitNameCode>
            {
                new TraitNameCode().Set("traitId", "STR").Set("nameLocalizationKey", "Strength")
            });
            // OnEnable is invoked by hand on the asset before the Lua call uses it.
            Stage.Send(traits, "OnEnable");
            World.Make<LuaCheckOutcome>(l => l.Set("checkComponentTemplate", "[{0}]").Set("maxWeightColor", new Color(1f, 0f, 0f, 1f))
                .Set("traitNamesRetriever", traits));

            // The "return " prefix makes Lua.Run hand back the function's string result.
            Assert.Equal(expected, Lua.Run("return " + call).AsString);
        }
    }
}
