/*
 * Tests the end of a career. A won game set off by GameOverTrigger must end the running
 * conversation, remove the saved game, add one hall of fame entry, show the player's name and lead
 * to the hall of fame scene once the close button is pressed. A theory checks the end-game score
 * for each reason. Player and persistence setup is reused from GamePersistenceTests.
 */
using System;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Audio;
using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.GameOver;
using Vellezo.Dorvevan.GameOver.Points;
using Vellezo.Dorvevan.HallOfFame;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Serializers;
using Dorvevan.Tests.Characters;
using Xunit;

namespace Dorvevan.Tests.Management
{
    public class GameOverTests : IDisposable
    {
        private readonly IDisposable data = Stage.TempData();

        public GameOverTests() => Stage.OpenManagementScene();

        public void Dispose() => data.Dispose();

        // The game over screen of the first scene, as GameOverGenerator instantiates it.
        private static GameOverMaster MakeGameOverMaster() =>
            UnityEngine.Object.Instantiate(Combat.Scene.FromFirstScene((root, prefabs) => Vellezo.Dorvevan.Host.FirstScene.GameOverScreen(prefabs)));

        [Fact]
        public void WinningEndsTheGameRecordsItInTheHallAndLeadsThere()
        {
            var player = GamePersistenceTests.Player(100);
            var (persistence, flagger) = GamePersistenceTests.MakeGamePersistence(player, GamePersistenceTests.FileSerializer());
            var hofHandler = (PlayerHallOfFameHandler)player.Get("hofHandler");
            hofHandler.Set("mainMenuScene", new SceneField().Set("sceneName", "MainMenu"))
                .Set("hallOfFameScene", new SceneField().Set("sceneName", "HallOfFame"));
            // A sound effects player is provided before the game over screen runs.
            AudioPlayerLocator.ProvideSfxPlayer(new AudioPlayer(World.Make<AudioSource>(), "sfxVolume", false));
            SceneChangeTests.LoadAndWait("Lull", flagger);
            // Saving here makes the later HasSavedGame check meaningful: the save existed and the
            // game over removed it.
            persistence.Save();
            // Started so the test can check that the game over ended it.
            DialogueManager.StartConversation("Triumph");
            var master = MakeGameOverMaster();
            var close = (Button)master.Get("buttonClose");

            World.Make<GameOverTrigger>(t => t.Set("gameOverMaster", master).Set("reason", SavedGameOverReason.Won));
            Frames.Step();
            // One frame after the trigger the close button is still hidden; the loop then steps
            // until the screen shows it.
            Assert.False(close.gameObject.activeSelf);
            Stage.StepUntil(() => close.gameObject.activeSelf);

            Assert.False(DialogueManager.IsConversationActive);
            Assert.False(persistence.HasSavedGame);
            // Single also proves that exactly one entry was written.
            HallOfFameEntry entry = ((HallOfFameSerializer)hofHandler.Get("hallOfFameSerializer")).GetCurrentHallOfFame().Entries.Single();
            Assert.Equal("Player", entry.PlayerName);
            Assert.Equal(SavedGameOverReason.Won, entry.GameOverReason);
            Assert.True(player.IsHallofFameEntry(entry.Timestamp));
            Assert.Equal("Player", ((Text)master.Get("infoDisplay").Get("txtPlayerName")).text);

            close.onClick.Invoke();
            // Closing changes scene with input disabled, so the test waits for input to return
            // plus one frame before checking the active scene.
            Stage.StepUntil(() => !flagger.IsInputDisabled);
            Frames.Step();
            Assert.Equal("HallOfFame", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            // Unity's overloaded == reports a destroyed object as null, so this checks that the
            // game over screen was destroyed by the scene change.
            Assert.True(master == null);
        }

        [Theory]
        [InlineData(SavedGameOverReason.Killed, 0)]
        [InlineData(SavedGameOverReason.Retired, 300)]
        [InlineData(SavedGameOverReason.Won, 300)]
        public void OnlyAnEndedCareerScoresItsCampaigns(SavedGameOverReason reason, int retirementScore)
        {
            var player = GamePersistenceTests.Player(100);
            // With CurrentCampaign at 3, a killed career is expected to score 0 for retirement
            // while retired and won careers score 300.
            Lua.Run("Variable[\"CurrentCampaign\"] = 3");

            EndGameScore score = new GameScoreCalculator(player).CalculateScore(reason);

            Assert.Equal(retirementScore, score.RetirementScore);
            // The rank score equals the player's current rank score for every reason.
            Assert.Equal(player.Rank.CurrentRankScore, score.RankScore);
        }
    }
}
