using System;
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
    public class StartTests : IDisposable
    {
        private readonly string dataPath = Path.Combine(Path.GetTempPath(), "dorvevan-start-" + Guid.NewGuid().ToString("N"));

        public StartTests()
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
            Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", Path.Combine(AppContext.BaseDirectory, "StreamingAssets"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
            Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", null);
            if (Directory.Exists(dataPath))
            {
                Directory.Delete(dataPath, true);
            }
        }

        // As the game starts: its first scene loaded alone, then the frames until the starting scene is in.
        internal static GamePersistence StartGame()
        {
            SceneManager.LoadScene("Main");
            Assert.True(FirstScene.RunUntilStarted(FirstScene.Load(), 600));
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
            var items = (IItemsDatabase)persistence.Get("itemsDb");
            Assert.Equal(6, items.GetWeapon("gladius", null).MaxDamage);
            Assert.Equal(EquipmentType.Armor, items.GetArmorPiece("lorica_hamata", null, null, null).EqType);
            Assert.Equal(40, items.GetShield("scutum").Price());
            Assert.Equal("Corona civica", persistence.GetDecoration("corona_civica").DecorationTitle);
            Assert.True(Directory.Exists(Path.Combine(dataPath, FirstScene.SaveDir)));
        }

        [Fact]
        public void SecondStartFindsTheSaveStructureInPlaceAndKeepsIt()
        {
            StartGame();
            string savedGame = Path.Combine(dataPath, FirstScene.SaveDir, FirstScene.SaveFile);
            File.WriteAllText(savedGame, "{}");

            var persistence = StartGame();

            Assert.True(persistence.HasSavedGame);
            Assert.Equal("{}", File.ReadAllText(savedGame));
        }
    }
}
