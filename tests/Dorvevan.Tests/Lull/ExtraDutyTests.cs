using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Lull.Misc;
using Xunit;
using static Dorvevan.Tests.Lull.LullWorld;
using static Dorvevan.Tests.Lull.LullTurnTests;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Lull
{
    public class ExtraDutyTests
    {
        /// <summary>
        /// Equal minimum and maximum fix the gains at +2 comrades and +1 superior. The checker at
        /// 100 always passes, and a mood loss of 0 keeps mood out of the result.
        /// </summary>
        private static void Patrol(ExtraDuty duty, int minRank)
        {
            var messenger = Child(duty.gameObject, "Messenger").AddComponent<ExtraDutyMessenger>().Set("message", "You patrol")
                .Set("unfitRankMessage", "Not for your rank").Set("encounterMessage", "Something moves").Set("alteredValueMessageTpl", AlteredValues());
            duty.Set("rankRestriction", new RankRequirement().Set("reqType", RankRequirementType.AtLeast).Set("rank", minRank))
                .Set("comradesOpIncreaseMin", 2).Set("comradesOpIncreaseMax", 2).Set("superiorOpIncreaseMin", 1).Set("superiorOpIncreaseMax", 1)
                .Set("charismaReq", 10).Set("checker", Checker(100)).Set("maxMoodLoss", 0).Set("outputProducer", messenger);
        }

        // A sacrifice of 5 denarii: a mood of +10, or +4 when the player disbelieves.
        internal static OfferSacrifice Sacrifice(GameObject go) =>
            go.AddComponent<OfferSacrifice>().Set("fullMoodIncrease", 10).Set("partialMoodIncrease", 4).Set("disbeliefIntellectMin", 8)
                .Set("disbeliefIntellectAvg", 10).Set("disbeliefIntellectMax", 12).Set("minCost", 5).Set("checker", Checker(100))
                .Set("outputProducer", go.AddComponent<OfferSacrificeMessenger>().Set("message", "You offer a lamb").Set("fullBoostMessage", "The gods smile")
                    .Set("partialBoostMessage", "Perhaps the gods smile").Set("limitReachedMessage", "Enough lambs").Set("alteredValueTpl", AlteredValues())
                    .Set("moneyMessageTemplate", MoneyMessages()));

        [Fact]
        public void ExtraPatrolWinsOpinionsAndMayLeadToAnEncounter()
        {
            var player = Start();
            var alerts = AlertEvents();
            // A narration chance of 1 makes the encounter follow every patrol.
            var patrolData = Asset<ExtraDutyInitData>().Set("narrations", new[] { Narration("ED_AMBUSH") }).Set("narrationChance", 1f);
            var lull = MakeLull(turns: 5, extraDutySetup: duty => Patrol(duty, minRank: 0), extraPatrol: patrolData);

            lull.Initializer.GetComponentInChildren<ExtraDuty>().Perform(player, lull.TurnRunner);
            // The ambush conversation is asserted only after the last alert, the encounter, has
            // been continued.
            alerts.Last().ActionOnContinue();

            Assert.Equal(3, player.PlayerOpinions.Comrades.Score);
            Assert.Equal(2, player.PlayerOpinions.Superior.Score);
            // One turn is spent: 5 - 1 = 4.
            Assert.Equal(4, lull.TurnRunner.RemainingTurns);
            Assert.StartsWith("You patrol", alerts.First().Message);
            Assert.Equal("Something moves", alerts.Last().Message);
            Assert.Equal("ED_AMBUSH", DialogueManager.CurrentConversation);
        }

        [Fact]
        public void ExtraPatrolIsRefusedBelowTheRequiredRank()
        {
            var player = Start();
            var alerts = Alerts();
            // The player's only rank has level 1, below the required 3. The duty is refused with
            // no opinion or turn change and a single alert.
            var lull = MakeLull(turns: 5, extraDutySetup: duty => Patrol(duty, minRank: 3));

            lull.Initializer.GetComponentInChildren<ExtraDuty>().Perform(player, lull.TurnRunner);

            Assert.Equal(0, player.PlayerOpinions.Comrades.Score);
            Assert.Equal(5, lull.TurnRunner.RemainingTurns);
            Assert.Equal("Not for your rank", alerts.Single());
        }

        /// <summary>
        /// Intellect 5 is below the disbelief minimum of 8, giving 50 + 10 = 60. Intellect 15 is
        /// above the maximum of 12, giving the partial 50 + 4 = 54.
        /// </summary>
        [Theory]
        [InlineData(5, 60, false)]  // simple minded: the gods fully lift his spirits
        [InlineData(15, 54, true)]  // learned: he half disbelieves
        public void SacrificeLiftsTheMoodOncePerLull(int intellect, int expectedMood, bool disbelief)
        {
            var player = Start(intellect: intellect, mood: 50, money: 30);
            var alerts = Alerts();
            var turns = MakeLull(turns: 5).TurnRunner;
            // Made outside the lull prefab, so it gets no ActivityStarter and is performed
            // directly on the runner.
            var sacrifice = Sacrifice(new GameObject("Sacrifice"));

            sacrifice.Perform(player, turns);
            // The second sacrifice hits the once-per-lull limit. Money is charged once (30 - 5 =
            // 25) and only one turn of five is spent.
            sacrifice.Perform(player, turns);

            Assert.Equal(expectedMood, player.Stats.Mood);
            Assert.Equal(25, player.Money.Wealth);
            Assert.Equal(4, turns.RemainingTurns);
            Assert.Equal(disbelief, alerts[0].Contains("Perhaps the gods smile"));
            Assert.Equal("Enough lambs", alerts[1]);
        }
    }
}
