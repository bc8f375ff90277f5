/*
 * Tests of saving through FileGameSerializer with a binary factory and a JSON factory, plus the
 * existence and erase checks and the version header. MakeSavedGame builds one SavedGame with every
 * part filled. Round trips are compared through JsonUtility.ToJson of both objects, so every
 * serialized field is compared at once. Files go under Application.persistentDataPath, which
 * Stage.TempData points at a fresh folder for each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Serializers;
using Xunit;

namespace Dorvevan.Tests.Management
{
    public class SaveSerializersTests : IDisposable
    {
        private readonly IDisposable data = Stage.TempData();

        public void Dispose() => data.Dispose();

        /// <summary>
        /// Nearly every value is distinct, so a swapped field would change the output; Intellect,
        /// for example, is checked as 14, the last of the eight attribute numbers.
        /// </summary>
        private static SavedGame MakeSavedGame()
        {
            var player = new SavedPlayer
            {
                PlayerName = "Lucius",
                Rank = 2,
                Acies = "hastati",
                Scrt = "s3",
                Wealth = 140,
                Attributes = new SimpleAttributesInitializer(12, 11, 10, 9, 13, 8, 7, 14),
                InitialAttributes = new SimpleAttributesInitializer(10, 10, 10, 9, 10, 8, 7, 12),
                Skills = new PlayerSavedSkills(35, 20, 25),
                Stats = new SavedStats(18, 1, 60, 5),
                Opinions = new SavedOpinions(new SavedOpinion("comrades", 10), new SavedOpinion("centurion", -5), new SavedOpinion("consul", 0)),
                PlayerEnhancement = new SavedPlayerEnhancement(true, false, true)
            };
            var decorations = new SavedDecorationsCase(new List<SavedDecoration> { new SavedDecoration("phalera", 2) });
            return new SavedGame("Lull_Hispania", player, new SavedInventory(), decorations)
            {
                TurnRunnerData = new SavedTurnRunner(12, 7, new[] { 3, 5 }, new[] { 9 }, new[] { "wine" }),
                DialogueData = "Variable={Campaign=2}"
            };
        }

        /// <summary>
        /// The same factory serves both reading and writing, and files land in a "Saves" folder
        /// under the persistent data path, as the path built in the binary test confirms.
        /// </summary>
        private FileGameSerializer MakeFileSerializer(LowLevelSerializerFactory factory, string fileName)
        {
            var serializer = ScriptableObject.CreateInstance<FileGameSerializer>();
            serializer.Set("saveDir", "Saves").Set("fileName", fileName)
                .Set("fileReaderFactory", factory).Set("fileWriterFactory", factory);
            return serializer;
        }

        [Fact]
        public void SavedGameWrittenByBinaryAndByJsonReadsBackEqual()
        {
            SavedGame game = MakeSavedGame();
            var binary = MakeFileSerializer(ScriptableObject.CreateInstance<BinaryLowLevelSerializerFactory>(), "game.sav");
            var json = MakeFileSerializer(ScriptableObject.CreateInstance<JsonLowLevelSerializerFactory>(), "game.json");

            binary.Write(game);
            json.Write(game);
            SavedGame fromBinary = binary.Read();
            SavedGame fromJson = json.Read();

            Assert.Equal("Lucius", fromBinary.SavedPlayer.PlayerName);
            Assert.Equal(14, fromBinary.SavedPlayer.Attributes.Intellect);
            Assert.Equal(new[] { 3, 5 }, fromBinary.TurnRunnerData.RandomHappeningAllocatedTurns);
            // JSON text stands in for deep equality: the binary copy must serialize exactly as the
            // original did.
            Assert.Equal(JsonUtility.ToJson(game), JsonUtility.ToJson(fromBinary));
            // Comparing the two copies with each other shows that both formats carry the same
            // data.
            Assert.Equal(JsonUtility.ToJson(fromBinary), JsonUtility.ToJson(fromJson));
        }

        [Fact]
        public void BinarySaveStartsWithTheVersionAndHidesItsContent()
        {
            var binary = MakeFileSerializer(ScriptableObject.CreateInstance<BinaryLowLevelSerializerFactory>(), "game.sav");
            binary.Write(MakeSavedGame());

            string path = Path.Combine(Application.persistentDataPath, "Saves", "game.sav");
            string[] lines = File.ReadAllLines(path);
            // The first line of the binary file is the full version string.
            Assert.Equal(VersionReadWriter.ComposeFullVersionString(), lines[0]);
            // The player's name does not appear as plain text anywhere in the file.
            Assert.DoesNotContain("Lucius", string.Join("\n", lines));
            // Reading the file directly with BinaryLowLevelSerializer reports Application.version
            // as the save's version.
            Assert.Equal(Application.version, new BinaryLowLevelSerializer().Read(path).Version);
        }

        [Fact]
        public void ErasedOrMissingSaveReadsAsNoGame()
        {
            var json = MakeFileSerializer(ScriptableObject.CreateInstance<JsonLowLevelSerializerFactory>(), "game.json");
            // Before any write there is no save, and Read returns null instead of throwing.
            Assert.False(json.HasSavedGame);
            Assert.Null(json.Read());

            json.Write(MakeSavedGame());
            Assert.True(json.HasSavedGame);
            json.Erase();

            // After Erase the serializer behaves exactly as it did before the first write.
            Assert.False(json.HasSavedGame);
            Assert.Null(json.Read());
        }

        /// <summary>
        /// A well-formed header yields its number, as "ver=1.0" gives "1.0"; an unrecognized header
        /// yields an empty string, not null or an exception.
        /// </summary>
        [Theory]
        [InlineData("ver=1.0", "1.0")]
        [InlineData("garbage", "")]
        public void VersionHeaderIsRead(string header, string expected)
        {
            Assert.Equal(expected, VersionReadWriter.ReadVersionNumber(header));
        }
    }
}
