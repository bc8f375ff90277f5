using UnityEngine;
using Vellezo.Dorvevan.Lull;
using Vellezo.Dorvevan.Lull.Idle;
using Vellezo.Dorvevan.Lull.Misc;
using Xunit;
using static Dorvevan.Tests.Lull.LullWorld;
using static Dorvevan.Tests.Lull.LullTurnTests;

namespace Dorvevan.Tests.Lull
{
    public class ActivityStarterTests
    {
        // A lull of 5 turns whose prefab holds hanging around and the sacrifice, each with its button's starter.
        private static LullScene Lull() => MakeLull(turns: 5, activities: prefab =>
        {
            IdleActivityTests.HangingAround(Child(prefab, "HangAround"));
            ExtraDutyTests.Sacrifice(Child(prefab, "Sacrifice"));
        });

        /// <summary>
        /// Goes through the ActivityStarter that MakeLull adds to every activity performer, so the
        /// button path is tested and not Perform alone.
        /// </summary>
        private static void Click<T>(LullScene lull) where T : Component =>
            lull.Initializer.GetComponentInChildren<T>().GetComponent<ActivityStarter>().StartActivity();

        [Fact]
        public void ActivityButtonsDoTheirActivityForATurnEach()
        {
            var player = Start(intellect: 5, mood: 50, money: 30);
            var lull = Lull();

            Click<HangAround>(lull);
            Click<OfferSacrifice>(lull);

            // Hanging around gives comrades +1 and mood +1. The sacrifice gives mood +10, since
            // intellect 5 is below the disbelief minimum of 8, and costs 5 denarii (30 - 5 = 25).
            // Two turns of five are spent.
            Assert.Equal(1, player.PlayerOpinions.Comrades.Score);
            Assert.Equal(50 + 1 + 10, player.Stats.Mood);
            Assert.Equal(25, player.Money.Wealth);
            Assert.Equal(3, lull.TurnRunner.RemainingTurns);
        }

        [Fact]
        public void AnActivityThePlayerCantPayForIsNotDone()
        {
            var player = Start(mood: 50, money: 4);
            var lull = Lull();

            // The sacrifice costs 5 and only 4 are held, so mood, money and turns must all stay as
            // they were.
            Click<OfferSacrifice>(lull);

            Assert.Equal(50, player.Stats.Mood);
            Assert.Equal(4, player.Money.Wealth);
            Assert.Equal(5, lull.TurnRunner.RemainingTurns);
        }
    }
}
