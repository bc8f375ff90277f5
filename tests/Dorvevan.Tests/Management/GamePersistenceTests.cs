/*
 * Supplies shared helpers for building the game's player and its persistence objects, and tests
 * saving, loading, resetting and saving on quit. Player gives the player a scutum shield and two
 * pilum javelins and a hall of fame serializer; MakeGamePersistence joins the scene loader, the
 * saved-game load operator, the input flagger and GamePersistence, hands it its databases and
 * registers it with GameManagementLocator. Most tests save after loading the Lull scene, change
 * state, load, and wait until the flagger stops disabling input before asserting. Other test
 * classes build on these helpers.
 */
using System;
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Dorvevan.Tests.Characters;
using Dorvevan.Tests.Equipment;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Characters.Decorations.Database;
using Vellezo.Dorvevan.Common;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Dialogue.Persistence;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Management.LevelLoading;
using Vellezo.Dorvevan.Management.Persistence;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Serializers;
using Vellezo.Dorvevan.Lull.Turns;
using UnityEngine.SceneManagement;
using Xunit;

namespace Dorvevan.Tests.Management
{
    public class GamePersistenceTests : IDisposable
    {
        private readonly IDisposable data = Stage.TempData();

        public GamePersistenceTests() => Stage.OpenManagementScene();

        public void Dispose() => data.Dispose();

        /// <summary>
        /// Each call builds a new serializer asset over the same save directory and file name, so a
        /// fresh one can read what another wrote, as the quit test does.
        /// </summary>
        internal static FileGameSerializer FileSerializer() =>
            Items.Asset<FileGameSerializer>().Set("saveDir", "Saves").Set("fileName", "game.sav")
                .Set("fileReaderFactory", Items.Asset<BinaryLowLevelSerializerFactory>())
                .Set("fileWriterFactory", Items.Asset<BinaryLowLevelSerializerFactory>());

        // The first scene's hall of fame serializer.
        internal static FileHallOfFameSerializer HallOfFameSerializer(int sizeLimit = 10) =>
            Combat.Scene.FromFirstScene((root, prefabs) => Vellezo.Dorvevan.Host.FirstScene.HallOfFameSerializer(Vellezo.Dorvevan.Host.FirstScene.Confirms(prefabs))).Set("sizeLimit", sizeLimit);

        /// <summary>
        /// Static, so the shield given to the player and the one listed in the items database are
        /// the same asset; Pilum is shared the same way.
        /// </summary>
        private static readonly ShieldTypeData Scutum = Items.Asset<ShieldTypeData>("scutum").Set("itemId", "scutum");

        private static readonly WeaponTypeData Pilum = Items.WeaponType("pilum");

        // The player of the game scene, with his shield and his hall of fame.
        internal static PlayerCharacter Player(int money)
        {
            var player = World.Player(money: money);
            // Gives the player's hall of fame handler the first scene's serializer with its
            // default size limit of 10.
            player.Get("hofHandler").Set("hallOfFameSerializer", HallOfFameSerializer());
            player.Inventory.HoldShield(new Shield(Scutum));
            player.Inventory.Javelin.CarriedJavelin = new Weapon(Pilum, new PlainWeaponQuality(4, 6));
            // Two javelins; the load test consumes one and expects two again after loading.
            player.Inventory.CarryJavelins(2);
            return player;
        }

        // The game management objects of the first scene, joined as GameInitializer joins them.
        internal static (GamePersistence persistence, InputDisablingFlaggerOnLoad flagger) MakeGamePersistence(PlayerCharacter player, GameSerializer serializer)
        {
            var (loader, _, flagger) = SceneChangeTests.MakeManagement();
            // The saved-game load operator is taken from the flagger returned by MakeManagement
            // and gets a fader and a progress bar with a text label.
            var savedOperator = (SavedGameLoadOperator)flagger.Get("savedLoadOperator");
            savedOperator.Set("fader", Stage.Fader())
                .Set("progressBar", World.Make<LoadingSlider>(s => s.Set("label", s.gameObject.AddComponent<Text>())));
            var persistence = World.Make<GamePersistence>(p => p.Set("gameSerializer", serializer).Set("levelLoader", loader)
                .Set("loadOperator", savedOperator).Set("player", player));
            // No armors, and only the static Pilum and Scutum, the same assets Player hands out.
            persistence.InitItemsDatabase(new ItemsDatabase(new List<ArmorTypeData>(), new List<WeaponTypeData> { Pilum }, new List<ShieldTypeData> { Scutum }));
            persistence.InitDecorationsDatabase(new DecorationDatabase(new List<Decoration>()));
            persistence.InitDialogueDataWrapper(new DialogueSystemDataWrapper());
            // The save structure is created before persistence is registered with the locator.
            persistence.CreateSaveStructureIfNotExists();
            // Registered for code that looks persistence up through GameManagementLocator.
            GameManagementLocator.ProvideGamePersistence(persistence);
            GameManagementLocator.ProvideGameContextOverseer(new GameContextOverseer());
            return (persistence, flagger);
        }

        [Fact]
        public void ASavedGameLoadsBackThePlayerTheDialogueAndTheScene()
        {
            var player = Player(120);
            var (persistence, flagger) = MakeGamePersistence(player, FileSerializer());
            SceneChangeTests.LoadAndWait("Lull", flagger);
            // Set to true before saving; it is set to false afterwards and must come back true
            // from the load.
            Lua.Run("Variable[\"SurvivedCarthagoNova\"] = true");
            int carthagoNova = 0;
            // Counts CarthagoNova reports; loading is expected to raise exactly one.
            player.NarrationReporter.CarthagoNova += (s, e) => carthagoNova++;

            persistence.Save();
            player.Money.OverrideMoney(3);
            player.SetPlayerName("Someone else");
            player.Stats.Mood = 5;
            player.Inventory.ConsumeJavelin();
            Lua.Run("Variable[\"SurvivedCarthagoNova\"] = false");
            // Moving to the Battle scene lets the load show that it brings back the Lull scene.
            SceneChangeTests.LoadAndWait("Battle", flagger);

            Assert.True(persistence.HasSavedGame);
            persistence.Load();
            Frames.Step();
            // One frame after Load, input is disabled while the saved scene loads.
            Assert.True(flagger.IsInputDisabled);
            Stage.StepUntil(() => !flagger.IsInputDisabled);

            Assert.Equal(120, player.Money.Wealth);
            Assert.Equal("Player", player.CharName);
            // 50 is the mood expected back from the save, not the 5 set afterwards.
            Assert.Equal(50, player.Stats.Mood);
            Assert.Equal(2, player.Inventory.Javelin.Javelins);
            Assert.Equal("scutum", player.Inventory.Shield.HeldShield.ItemId);
            Assert.True(DialogueLua.GetVariable("SurvivedCarthagoNova").AsBool);
            Assert.Equal(1, carthagoNova);
            Assert.Equal("Lull", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void ADecorationThatTheDatabaseNoLongerHoldsIsLeftOutOfTheLoadedGame()
        {
            var player = Player(60);
            var (persistence, flagger) = MakeGamePersistence(player, FileSerializer());
            SceneChangeTests.LoadAndWait("Lull", flagger);
            var torques = Items.Asset<Decoration>("torques").Set("decorationId", "torques").Set("value", 20);
            // The database is replaced before saving and holds torques but not phalerae.
            persistence.InitDecorationsDatabase(new DecorationDatabase(new List<Decoration> { torques }));
            player.DecorationsCase.AddDecoration(Items.Asset<Decoration>("phalerae").Set("decorationId", "phalerae").Set("value", 30), 1);
            player.DecorationsCase.AddDecoration(torques, 2);
            persistence.Save();

            persistence.Load();
            Frames.Step();
            Stage.StepUntil(() => !flagger.IsInputDisabled);

            // Only torques survives the load, as the same database asset (Assert.Same) and with
            // its quantity of 2.
            var row = Assert.Single(player.DecorationsCase.RetrieveDecorations());
            Assert.Same(torques, row.Decoration);
            Assert.Equal(2, row.Quantity);
        }

        [Fact]
        public void TheTurnsOfTheOngoingLullAreSavedAndLoadedBackIntoTheLullScene()
        {
            var player = Player(100);
            var (persistence, flagger) = MakeGamePersistence(player, FileSerializer());
            SceneChangeTests.LoadAndWait("Lull", flagger);
            TurnRunner turns = MakeLullScene();
            turns.LoadData(new SavedTurnRunner(12, 7, new[] { 8 }, new[] { 10 }, new string[0]));
            persistence.Save();
            SceneChangeTests.LoadAndWait("Battle", flagger);

            persistence.Load();
            // The lull objects are made only once the Lull scene is active, and before the load
            // finishes re-enabling input.
            Stage.StepUntil(() => SceneManager.GetActiveScene().name == "Lull");
            TurnRunner loadedTurns = MakeLullScene();
            Stage.StepUntil(() => !flagger.IsInputDisabled);

            // After the load the new turn runner is expected to report 7 remaining turns and
            // current turn 5.
            Assert.Equal(7, loadedTurns.RemainingTurns);
            Assert.Equal(5, loadedTurns.CurrentTurn);
        }

        // The objects of the lull scene, as the scene brings them in when it loads.
        private static TurnRunner MakeLullScene()
        {
            // Each call makes a new TurnRunner with a cold season tracker and a LullPersistence
            // that points at it.
            var turns = World.Make<TurnRunner>(t => t.Set("coldSeasonTracker", World.Make<ColdSeasonTracker>()));
            World.Make<LullPersistence>(l => l.Set("turnRunner", turns));
            return turns;
        }

        [Fact]
        public void QuittingSavesTheGameUnlessItCannotSaveNow()
        {
            var player = Player(77);
            var (persistence, flagger) = MakeGamePersistence(player, FileSerializer());
            SceneChangeTests.LoadAndWait("Lull", flagger);
            var saver = World.Make<OnQuitSaver>();

            // With CanSaveNow false, quitting writes no save; with it true, a save appears whose
            // stored wealth a fresh serializer reads back as 77.
            saver.CanSaveNow = false;
            Stage.Send(saver, "OnApplicationQuit");
            Assert.False(persistence.HasSavedGame);

            saver.CanSaveNow = true;
            Stage.Send(saver, "OnApplicationQuit");
            Assert.True(persistence.HasSavedGame);
            Assert.Equal(77, GamePersistenceTests.FileSerializer().Read().SavedPlayer.Wealth);
        }

        [Fact]
        public void ResetBringsThePlayerAndTheDialogueBackToTheGameStart()
        {
            var player = Player(50);
            var (persistence, _) = MakeGamePersistence(player, FileSerializer());
            // Reset is expected to restore the 50 the player was created with, not the 999 set
            // here, and to clear the dialogue variable.
            player.Money.OverrideMoney(999);
            Lua.Run("Variable[\"SurvivedCarthagoNova\"] = true");

            persistence.Reset();

            Assert.Equal(50, player.Money.Wealth);
            Assert.False(DialogueLua.GetVariable("SurvivedCarthagoNova").AsBool);
        }
    }
}
