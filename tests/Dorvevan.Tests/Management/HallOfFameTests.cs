/*
 * Tests the hall of fame. A player whose cause of death is registered is written into the hall
 * next to an existing entry, and the hall screen lists both by score with the player's row
 * highlighted. HallOfFameProducer keeps only the best scores within the size limit and rejects a
 * second entry for the same game. Entry builds entries in which only the name, the score and the
 * third argument vary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Dorvevan.Tests.Characters;
using Vellezo.Dorvevan.Characters.Ranks;
using Vellezo.Dorvevan.CustomFields;
using Vellezo.Dorvevan.HallOfFame;
using Vellezo.Dorvevan.HallOfFame.Exceptions;
using Vellezo.Dorvevan.HallOfFame.UI;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Serializers;
using Xunit;
using Dorvevan.Tests.Equipment;

namespace Dorvevan.Tests.Management
{
    public class HallOfFameTests : IDisposable
    {
        private readonly IDisposable data = Stage.TempData();

        public HallOfFameTests() => Stage.OpenManagementScene();

        public void Dispose() => data.Dispose();

        /// <summary>
        /// An item template with child images and texts; the container creates one item per entry,
        /// found later among its children.
        /// </summary>
        private static HallOfFameItem ItemPrefab() =>
            World.Make<HallOfFameItem>(i => i.Set("imgIcon", Stage.Child<Image>(i)).Set("txtName", Stage.Child<Text>(i))
                .Set("txtScore", Stage.Child<Text>(i)).Set("txtRank", Stage.Child<Text>(i)).Set("imgBackground", Stage.Child<Image>(i))
                .Set("decorationsContainer", Stage.Child<EntryDecorationsContainer>(i))
                .Set("iconsContainer", Items.Asset<HallfOfFameEntryIconContainer>()).Set("btnToDetails", World.Make<Button>()));

        /// <summary>
        /// The score fills the first field of the score table, and the other score fields are zero;
        /// scrt is passed as the third constructor argument and defaults to null.
        /// </summary>
        internal static HallOfFameEntry Entry(string name, int score, string scrt = null) =>
            new HallOfFameEntry(name, 0, scrt, new SavedDecorationsCase(new List<SavedDecoration>()), new List<SavedVanquishedEnemy>(),
                new List<SavedVanquishedEnemy>(), new List<SavedVanquishedEnemy>(), new HallOfFameEntryScoreTable(score, 0, 0, 0), 0);

        [Fact]
        public void AFallenPlayerIsRecordedAndShownInTheHall()
        {
            var player = GamePersistenceTests.Player(100);
            var (persistence, flagger) = GamePersistenceTests.MakeGamePersistence(player, GamePersistenceTests.FileSerializer());
            Frames.Step();
            var hofSerializer = (FileHallOfFameSerializer)player.Get("hofHandler").Get("hallOfFameSerializer");
            // Gaius with 5000 is written first, so the player's entry is expected second.
            hofSerializer.WriteHallOfFame(new HallOfFameList(new List<HallOfFameEntry> { Entry("Gaius", 5000) }));

            // Registering the cause of death writes the player's entry, with this text as its game
            // over description.
            player.RegisterCauseOfDeath("killed_by_elephant");

            var noEntries = World.Make<Text>();
            var container = World.Make<HallOfFameContainer>(c => c.Set("entryItemPrefab", ItemPrefab()).Set("txtNoEntries", noEntries)
                .Set("ranksData", World.Ranks(World.Rank(0, "miles"))).Set("highlightColor", new Color(1f, 0f, 0f, 1f)));
            World.Make<HallOfFameMain>(m => m.Set("hallOfFameSerializer", hofSerializer).Set("btnClose", World.Make<Button>())
                .Set("afterCloseScene", new SceneField().Set("sceneName", "MainMenu")).Set("hofContainer", container));
            Frames.Step();

            var items = container.GetComponentsInChildren<HallOfFameItem>();
            // Each name is prefixed with its position in the hall.
            Assert.Equal(new[] { "1. Gaius", "2. Player" }, items.Select(i => ((Text)i.Get("txtName")).text));
            Assert.Equal("killed_by_elephant", hofSerializer.GetCurrentHallOfFame().Entries[1].GameOverDescription);
            // The highlight colour marks the player's row only.
            Assert.Equal(new Color(1f, 0f, 0f, 1f), ((Text)items[1].Get("txtName")).color);
            Assert.NotEqual(new Color(1f, 0f, 0f, 1f), ((Text)items[0].Get("txtName")).color);
            // The no-entries text stays hidden because the hall has entries.
            Assert.False(noEntries.gameObject.activeSelf);
        }

        [Fact]
        public void AFullHallKeepsTheBestScoresInOrder()
        {
            // Size limit 2: 200 and 300 fill the hall, 100 is below both and refused, and 250
            // pushes out 200, leaving 300 then 250.
            var hofSerializer = GamePersistenceTests.HallOfFameSerializer(sizeLimit: 2);
            var producer = new HallOfFameProducer(hofSerializer);

            Assert.True(producer.AddEntryIfQualify(Entry("Gaius", 200)));
            Assert.True(producer.AddEntryIfQualify(Entry("Marcus", 300)));
            Assert.False(producer.AddEntryIfQualify(Entry("Titus", 100)));
            Assert.True(producer.AddEntryIfQualify(Entry("Quintus", 250)));

            Assert.Equal(new[] { "Marcus", "Quintus" }, hofSerializer.GetCurrentHallOfFame().Entries.Select(e => e.PlayerName));
        }

        [Fact]
        public void TheSameGameCannotEnterTheHallTwice()
        {
            var producer = new HallOfFameProducer(GamePersistenceTests.HallOfFameSerializer());
            producer.AddEntryIfQualify(Entry("Gaius", 200, "abc"));

            // A second entry with the same third argument "abc" throws ExistingEntryException
            // instead of returning false.
            Assert.Throws<ExistingEntryException>(() => producer.AddEntryIfQualify(Entry("Gaius", 200, "abc")));
        }
    }
}
