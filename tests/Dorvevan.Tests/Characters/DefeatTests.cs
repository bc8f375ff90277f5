/*
 * Tests what defeating an enemy and awarding a decoration do to the player. Each test builds the
 * player and enemies through World, calls a defeat processor or decoration assigner directly, and
 * checks the opinions, mood, score and records that change. The decoration test also follows the
 * award display: it finds the copy that was shown, destroys it, and checks that the game continues
 * only once that copy is gone.
 */
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Characters.UI;
using Vellezo.Dorvevan.Characters.Defeat;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Lull.Happenings;
using Xunit;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Characters
{
    public class DefeatTests
    {
        [Fact]
        public void KillingAnEnemyAltersThePlayersValuesAndListsTheVanquished()
        {
            var player = World.Player(attributes: 50);
            // Opinions are initialised before the baseline is read, so the comrades score below is
            // the starting value the gain is added to.
            player.InitOpinions();
            // The starting comrades score is read rather than written in as a number, because it
            // comes from the opinions initializer; the assertion then expects it to rise by 4 + 1
            // = 5.
            int comrades = player.PlayerOpinions.Comrades.Score;
            // The first gain is what the defeat yields; the second is passed as death alterations,
            // which makes World add a KoProcessor, and the assertions expect both to apply.
            var enemy = World.Enemy("enemy.hastatus", World.Gain(mood: 5, comrades: 4, superior: 3, commander: 2, score: 10), World.Gain(mood: -2, comrades: 1, superior: 0, commander: 0, score: 0));
            Frames.Step();

            // Health is set to zero first, so the enemy is dead when its defeat is processed and
            // the death alterations are expected on top of the gain.
            enemy.Stats.Health = 0;
            enemy.DefeatByPlayerProcessor.Process(player, enemy.CharName, new NullDefeatedByPlayerFeedback());

            Assert.Equal(comrades + 5, player.PlayerOpinions.Comrades.Score);
            Assert.Equal(3, player.PlayerOpinions.Superior.Score);
            Assert.Equal(2, player.PlayerOpinions.Commander.Score);
            // Mood starts at 50 from the player's stats initializer: 50 + 5 from the gain - 2 from
            // the death alterations = 53.
            Assert.Equal(53, player.Stats.Mood);
            var record = Assert.Single(player.DefeatedEnemies.VanquishedRecords);
            Assert.Equal("enemy.hastatus", record.NameLocKey);
            // Only the gain's score of 10 counts, because the death alterations carry a score of
            // 0.
            Assert.Equal(10, player.DefeatedEnemies.Score);
        }

        [Theory]
        [InlineData(true, 2f, 3, 5)]
        [InlineData(false, 4f, 2, 3)]
        public void SharedOrWoundedVanquishedYieldDividedGainsRoundedUp(bool shared, float divisor, int expectedMood, int expectedScore)
        {
            var player = World.Player();
            var enemy = World.Enemy("enemy.princeps", World.Gain(mood: 5, comrades: 0, superior: 0, commander: 0, score: 10));
            // Only one divisor is active in each case; the other is set to 1, so it cannot change
            // the result.
            var settings = Asset<GainDivisorSettings>("Divisors").Set("sharedKillDivisor", shared ? divisor : 1f).Set("woundedDivisor", shared ? 1f : divisor);

            if (shared)
            {
                enemy.DefeatByPlayerProcessor.ProcessShared(player, enemy.CharName, new NullDefeatedByPlayerFeedback(), settings);
            }
            else
            {
                enemy.DefeatByPlayerProcessor.ProcessWounded(player, enemy.CharName, new NullDefeatedByPlayerFeedback(), settings);
            }

            // Gains are divided and rounded up: shared gives 5 / 2 = 2.5, so mood 3, and 10 / 2 =
            // 5 score; wounded gives 5 / 4 = 1.25, so mood 2, and 10 / 4 = 2.5, so score 3.
            Assert.Equal(50 + expectedMood, player.Stats.Mood);
            Assert.Equal(expectedScore, player.DefeatedEnemies.Score);
            // Shared and wounded defeats each go to their own list, and the plain vanquished list
            // stays empty.
            Assert.Single(shared ? player.DefeatedEnemies.SharedVanquishedRecords : player.DefeatedEnemies.WoundedVanquishedRecords);
            Assert.Empty(player.DefeatedEnemies.VanquishedRecords);
        }

        /// <summary>
        /// The title key is the id plus ".title"; a localizer with no entries shows it as is, which
        /// is what the award text assertion relies on.
        /// </summary>
        private static Decoration Decoration(string id, int value) =>
            Asset<Decoration>(id).Set("decorationId", id).Set("decorationTitle", id + ".title").Set("value", value);

        private static Armilla Armilla(Decoration type, RankRequirementType req, int rank) =>
            new Armilla().Set("armillaType", type).Set("rankRequirement", new RankRequirement().Set("reqType", req).Set("rank", rank));

        [Fact]
        public void AnArmillaFitForTheRankIsAwardedAndShownThenTheGameGoesOn()
        {
            var player = World.Player();
            var silver = Decoration("armilla.silver", 20);
            var gold = Decoration("armilla.gold", 40);
            var corona = Decoration("corona", 100);
            // Gold is for rank 2 or higher and silver for rank 1 or lower, so each rank fits
            // exactly one armilla.
            var concession = Asset<ArmillaConcession>("Armillae").Set("armillae", new[]
            {
                Armilla(gold, RankRequirementType.AtLeast, 2), Armilla(silver, RankRequirementType.AtMost, 1)
            });
            var display = World.Make<DecorationAwardedDisplay>(d => d.Set("txtAwardName", d.gameObject.AddComponent<Text>())
                .Set("txtAwardDescription", new GameObject().AddComponent<Text>()).Set("imgAward", d.gameObject.AddComponent<Image>()));
            display.name = "DecorationAwarded";
            bool goneOn = false;

            // Gold is asked for, but the player's starting rank only meets silver's AtMost 1
            // requirement, so silver is expected back.
            var awarded = concession.PickArmilla(player.Rank.CurrentRank, gold);
            // Two of the picked decoration are assigned; the lambda runs only when the game goes
            // on after the award is shown.
            new DecorationAssigner(new SimilAlertDecorationFeedback(display)).AssignDecoration(player, awarded, 2, "decoration.intro", () => goneOn = true);
            // Corona is not the type of any armilla in the concession, and it comes back unchanged
            // even at rank 0, where silver would fit.
            Assert.Same(corona, concession.PickArmilla(0, corona));
            // When no armilla fits the rank, the decoration that was asked for is returned.
            Assert.Same(gold, Asset<ArmillaConcession>("GoldOnly").Set("armillae", new[] { Armilla(gold, RankRequirementType.AtLeast, 2) })
                .PickArmilla(player.Rank.CurrentRank, gold));

            Assert.Same(silver, awarded);
            var row = Assert.Single(player.DecorationsCase.RetrieveOrderedDecorations());
            Assert.Same(silver, row.Decoration);
            Assert.Equal(2, row.Quantity);
            // The score is value times quantity: 20 × 2 = 40.
            Assert.Equal(40, player.DecorationsCase.GetTotalDecorationsScore());
            // The feedback shows an instantiated copy of the display, found by the "(Clone)"
            // suffix Unity adds to the copy's name.
            var shown = GameObject.Find(display.name + "(Clone)").GetComponent<DecorationAwardedDisplay>();
            // The title key shows through unchanged, and the quantity of 2 is added as " (x2)".
            Assert.Equal("armilla.silver.title (x2)", ((Text)shown.Get("txtAwardName")).text);
            // Unity destroys objects at the end of the frame, so the continuation cannot have run
            // yet.
            Object.Destroy(shown.gameObject);
            // Stepping one frame completes the destroy; the assertion shows the game goes on only
            // after the shown display is gone.
            Frames.Step();
            Assert.True(goneOn);
        }
    }
}
