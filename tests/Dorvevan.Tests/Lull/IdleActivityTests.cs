using UnityEngine;
using Vellezo.Dorvevan.Lull.Idle;
using Vellezo.Dorvevan.Lull.Idle.Output;
using Vellezo.Dorvevan.Lull.Turns;
using Xunit;
using static Dorvevan.Tests.Lull.LullWorld;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Lull
{
    public class IdleActivityTests
    {
        /// <summary>
        /// A 10-turn lull, so one spent turn shows as 9 remaining.
        /// </summary>
        private static TurnRunner Turns() => LullTurnTests.MakeLull(turns: 10).TurnRunner;

        // Hanging around that always wins the comrades over and lifts the mood.
        internal static HangAround HangingAround(GameObject go) =>
            go.AddComponent<HangAround>().Set("charismaReq", 10).Set("moodImprovementChance", 1f).Set("checker", Checker(100))
                .Set("messengerFactory", go.AddComponent<HangAroundMessengerFactory>().Set("message", "You hang around").Set("alteredValueMessageTpl", AlteredValues()));

        [Fact]
        public void HangingAroundRaisesComradesOpinionAndMoodAndSpendsATurn()
        {
            var player = Start(mood: 50);
            var turns = Turns();
            var alerts = Alerts();
            var hangAround = HangingAround(new GameObject("HangAround"));

            hangAround.Perform(player, turns);

            Assert.Equal(1, player.PlayerOpinions.Comrades.Score);
            // A mood improvement chance of 1 makes the +1 certain: 50 + 1 = 51.
            Assert.Equal(51, player.Stats.Mood);
            Assert.Equal(9, turns.RemainingTurns);
            Assert.Single(alerts);
            Assert.StartsWith("You hang around", alerts[0]);
            // Built from the template "[NAME] [ALT] by [QTY]", with the opinion name given as
            // "opinion of [OPINION]".
            Assert.Contains("opinion of OP_COMRADES up by 1", alerts[0]);
        }

        [Theory]
        [InlineData(1, 5, 0)]  // first time: full mood, within tolerance
        [InlineData(3, 3, 0)]  // the fun wears off, one point each time
        [InlineData(4, 2, -1)] // beyond tolerance: virtue is lost
        [InlineData(6, 2, -1)] // never below the minimum mood increase
        public void HavingFunWearsOffAndCostsVirtueBeyondTolerance(int times, int lastMoodIncrease, int lastVirtueChange)
        {
            var player = Start(mood: 10, money: 100);
            var turns = Turns();
            var messengers = Inactive<HaveFunMessengerFactory>().Set("message", "Fun").Set("alteredValueMessageTpl", AlteredValues())
                .Set("moneyMessageTemplate", MoneyMessages()).Wake();
            // The increase starts at 5 and drops by one each time down to the minimum of 2 (5, 4,
            // 3, 2, 2). From the fourth time, beyond the tolerance of 3, each one costs a point of
            // virtue.
            var haveFun = Inactive<HaveFun>().Set("minMoodIncrease", 2).Set("maxMoodIncrease", 5).Set("tolerance", 3).Set("cost", 4)
                .Set("messengerFactory", messengers).Wake();

            // Performs times - 1 rounds first, so only the last one is measured.
            for (int i = 1; i < times; i++)
            {
                haveFun.Perform(player, turns);
            }
            int mood = player.Stats.Mood, virtue = player.Stats.Virtue;
            haveFun.Perform(player, turns);

            Assert.Equal(lastMoodIncrease, player.Stats.Mood - mood);
            Assert.Equal(lastVirtueChange, player.Stats.Virtue - virtue);
            // Each time costs 4, so after 6 times the wealth is 100 - 24 = 76.
            Assert.Equal(100 - 4 * times, player.Money.Wealth);
            Assert.Equal(4, haveFun.GetMoneyRequirement());
        }

        [Fact]
        public void PlayingTheIdleGameWinsMoneyOpinionAndMood()
        {
            var player = Start(mood: 50, money: 20);
            var turns = Turns();
            var alerts = Alerts();
            var messengers = Inactive<PlayMessengerFactory>().Set("message", "Dice").Set("alteredValueMessageTpl", AlteredValues())
                .Set("moneyMessageTemplate", MoneyMessages()).Wake();
            // A check at 100 always wins the game, giving 20 + 3 = 23 denarii. Equal opinion
            // bounds give comrades +2.
            var outcome = Asset<IntellectGameOutcomeRoller>().Set("intellectReq", 10).Set("gainOnSuccess", 3).Set("lossOnFailure", -3).Set("checker", Checker(100));
            var opinion = Asset<OpinionOutcomeRoller>().Set("charismaLow", 1).Set("charismaAvg", 10).Set("charismaHigh", 20)
                .Set("opinionMin", 2).Set("opinionMax", 2).Set("checker", Checker(100));
            var play = Inactive<PlayIdleGame>().Set("moneyMaxLoss", 0).Set("moneyMaxWin", 0).Set("gameOutcomeRoller", outcome)
                .Set("opinionVariationRoller", opinion).Set("moodIncrease", 2).Set("messengerFactory", messengers).Wake();

            play.Perform(player, turns);

            Assert.Equal(23, player.Money.Wealth);
            Assert.Equal(2, player.PlayerOpinions.Comrades.Score);
            Assert.Equal(52, player.Stats.Mood);
            Assert.Equal(9, turns.RemainingTurns);
            Assert.Contains("Gained 3 denarii", alerts[0]);
        }
    }
}
