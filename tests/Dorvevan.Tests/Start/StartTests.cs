/*
 * Starts the game as a player would: it loads the Main scene and runs the first scene until the
 * starting scene is in. The tests then check what that start sets up: the locators' services, the
 * player's starting values, the items database, the save folder, a full fight of the shipped
 * battle, and a save-and-load round trip. Each instance points the persistent data path at its own
 * temporary folder through an environment variable. Dispose clears the variables and deletes that
 * folder. StartGame, NewGame, TheCombatUI and FightShippedBattle are shared with the other start
 * test classes.
 */
using System;
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
using UnityEngine.UI;
using Vellezo.Dorvevan.Combat;
using Vellezo.Dorvevan.Combat.UI;
using Vellezo.Dorvevan.Combat.Looting.Display.UI;
using Vellezo.Dorvevan.Rng;
using Dorvevan.Tests.Actions;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Vellezo.Dorvevan.Audio;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Equipment.Database;
using Vellezo.Dorvevan.Host;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Management.CombatLoading;
using Vellezo.Dorvevan.Management.Persistence;
using Xunit;

namespace Dorvevan.Tests.Startup
{
    public partial class StartTests : IDisposable
    {
        /// <summary>
        /// A GUID without hyphens makes the folder unique to each instance, so two tests never
        /// share saves.
        /// </summary>
        private readonly string dataPath = Path.Combine(Path.GetTempPath(), "dorvevan-start-" + Guid.NewGuid().ToString("N"));

        public StartTests()
        {
            // These are set in the constructor, which runs before each test, so they are in place
            // before StartGame reads them.
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
            Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", Path.Combine(AppContext.BaseDirectory, "StreamingAssets"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
            Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", null);
            // The check is needed because a test may end before anything has been written under
            // the folder.
            if (Directory.Exists(dataPath))
            {
                Directory.Delete(dataPath, true);
            }
        }

        // As the game starts: its first scene loaded alone, then the frames until the starting scene is in.
        internal static GamePersistence StartGame()
        {
            SceneManager.LoadScene("Main");
            // The assert fails the start if RunUntilStarted reports false within its limit of 600.
            Assert.True(FirstScene.RunUntilStarted(FirstScene.Load(), 600));
            // The locator's persistence is cast to the concrete GamePersistence that callers
            // Reset, Save and Load.
            return (GamePersistence)GameManagementLocator.GamePersistence;
        }

        [Fact]
        public void FirstSceneSetsTheGameGoingAndLoadsTheStartingScene()
        {
            var persistence = StartGame();

            Assert.Equal(FirstScene.StartingScene, SceneManager.GetActiveScene().name);
            var player = GameObject.Find("Player").GetComponent<PlayerCharacter>();
            Assert.Same(player, PlayerLocator.GetPlayer());
            Assert.Same(GameObject.Find("GameManagement").GetComponent<GamePersistence>(), persistence);
            Assert.IsType<SceneChanger>(GameManagementLocator.SceneChanger);
            Assert.IsType<AssetBundleCombatLoader>(CombatLoaderLocator.CombatLoader);
            Assert.IsType<DsLocalizer>(TranslationLocator.Translator);
            Assert.IsType<AudioPlayer>(AudioPlayerLocator.MusicPlayer);
            Assert.Equal(20, player.Money.Wealth);
            Assert.Equal(50, player.Attributes.Strength);
            // The items database is reached through the persistence and checked on one weapon, one
            // armour piece and one shield.
            var items = (IItemsDatabase)persistence.Get("itemsDb");
            Assert.Equal(6, items.GetWeapon("gladius", null).MaxDamage);
            Assert.Equal(EquipmentType.Armor, items.GetArmorPiece("lorica_hamata", null, null, null).EqType);
            Assert.Equal(40, items.GetShield("scutum").Price());
            Assert.Equal("Corona civica", persistence.GetDecoration("corona_civica").DecorationTitle);
            // The first start creates the save folder under the temporary data path.
            Assert.True(Directory.Exists(Path.Combine(dataPath, FirstScene.SaveDir)));
        }

        [Fact]
        public void SecondStartFindsTheSaveStructureInPlaceAndKeepsIt()
        {
            StartGame();
            string savedGame = Path.Combine(dataPath, FirstScene.SaveDir, FirstScene.SaveFile);
            // A minimal JSON save is written here. The second start must count it as a saved game
            // and leave its content unchanged.
            File.WriteAllText(savedGame, "{}");

            var persistence = StartGame();

            Assert.True(persistence.HasSavedGame);
            Assert.Equal("{}", File.ReadAllText(savedGame));
        }
    
        // The main menu's new game hands the player his starting kit.
        internal static PlayerCharacter NewGame(GamePersistence persistence)
        {
            // Reset is what hands out the starting kit, so the player is read from the locator
            // only after it.
            persistence.Reset();
            return (PlayerCharacter)PlayerLocator.GetPlayer();
        }

        // The first scene's combat UI.
        internal static CombatUI TheCombatUI() => (CombatUI)GameObject.Find("GameManagement").GetComponent<CombatMaker>().Get("combatUI");

        // The shipped battle, as the dialogues launch it, fought with the player's buttons until done: every check lands,
        // so that the battle goes one way, and the player clicks the first action offered, an attack at the legs.
        internal static void FightShippedBattle(Func<bool> done, Action eachFrame = null)
        {
            var choices = (ActionChoiceContainer)TheCombatUI().Get("choiceContainer");
            // This is set before the battle is launched, so the whole fight uses it.
            RandomLocator.ProvideRandomGenerator(new Dice(true));
            // The same sequence command the dialogues use launches the battle.
            DialogueManager.PlaySequence("LaunchCombat(hispania, first_skirmish)");
            // Each pass steps one frame and runs eachFrame, then clicks one button. That is the
            // detailed panel's sixth button if that panel is open, or else the first action button
            // if choices are active. The loop ends when done holds or after 20000 frames, without
            // failing, so callers assert the outcome themselves.
            for (int frame = 0; frame < 20000 && !done(); frame++)
            {
                Frames.Step();
                eachFrame?.Invoke();
                if (choices.DetailedChoiceContainer.IsOpen)
                {
                    choices.DetailedChoiceContainer.GetContainedActionButtons()[5].GetComponent<Button>().onClick.Invoke();
                }
                else if (choices.IsActive)
                {
                    choices.GetContainedActionButtons()[0].GetComponent<Button>().onClick.Invoke();
                }
            }
        }

        [Fact]
        public void TheShippedBattleLaunchedFromTheStartIsFoughtWithThePlayersButtonsToItsEnd()
        {
            var player = NewGame(StartGame());
            var ui = TheCombatUI();
            var enemies = new List<Character>();
            bool finished = false;
            EventHandler onFinished = (s, e) => finished = true;
            // Combat.Finished is static, so the handler is removed after the fight and does not
            // fire in later tests.
            Vellezo.Dorvevan.Combat.Combat.Finished += onFinished;

            FightShippedBattle(() => finished, () =>
            {
                ((Button)GameObject.Find("LootDisplay(Clone)")?.GetComponent<LootingScreenUI>().Get("btnCloseLooting"))?.onClick.Invoke();
                // Each distinct enemy shown on the enemy placement is collected once, and two are
                // expected.
                var enemy = (Character)ui.Get("enemyUI").Get("fighterUI").Get("currentCharacter");
                if (enemy != null && !enemies.Contains(enemy))
                {
                    enemies.Add(enemy);
                }
            });
            Vellezo.Dorvevan.Combat.Combat.Finished -= onFinished;

            Assert.True(finished);
            Assert.Equal(2, enemies.Count);
            Assert.All(enemies, e => Assert.Equal("hasta", e.Inventory.Weapon.HeldWeapon.ItemId));
            Assert.All(enemies, e => Assert.Equal("galea", e.Inventory.Helmet.WornItem.ItemId));
            Assert.Equal(2, player.DefeatedEnemies.LastCombatKillCount);
            Assert.True(player.Stats.Health > 0);
        }

        [Fact]
        public void TheStartsPlayerIsSavedAndLoadedBackWithHisKit()
        {
            var persistence = StartGame();
            var player = NewGame(persistence);
            Frames.Step();

            persistence.Save();
            // Using up a javelin after the save makes the load visible: the count returns to 2
            // only if the saved kit is restored. Load applies over frames, hence the StepUntil.
            player.Inventory.ConsumeJavelin();
            persistence.Load();
            Dorvevan.Tests.Management.Stage.StepUntil(() => player.Inventory.Javelin.Javelins == 2);

            Assert.Equal("pilum", player.Inventory.Javelin.CarriedJavelin.ItemId);
            Assert.Equal("gladius", player.Inventory.Weapon.HeldWeapon.ItemId);
            Assert.Equal("scutum", player.Inventory.Shield.HeldShield.ItemId);
        }
    }
}
