/*
 * Tests AlertBox, which shows dispatched alerts one at a time. A message stays until the continue
 * button is clicked. A minimum time blocks an early click. Each alert's callback runs when it is
 * continued, in dispatch order.
 */
using System.Collections.Generic;
using Dorvevan.Tests.Characters;
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Dorvevan.Management.Alerts;
using Xunit;
using static Dorvevan.Tests.Equipment.ShopScene;

namespace Dorvevan.Tests.Management
{
    public class AlertBoxTests
    {
        private readonly AlertBox box = World.Make<AlertBox>(b => b.Set("panel", new GameObject("Panel"))
            .Set("text", World.Make<Text>()).Set("continueButton", World.Make<Button>()));

        /// <summary>
        /// Returns null while the panel is hidden, so a test can assert that nothing is shown.
        /// </summary>
        private string Shown => ((GameObject)box.Get("panel")).activeSelf ? ((Text)box.Get("text")).text : null;

        private void Continue() => Click((Button)box.Get("continueButton"));

        [Fact]
        public void ThePromotionMessageStaysUntilThePlayerContinuesThenTheInterludeFinishes()
        {
            var player = World.Player();
            World.ProvideLocalizer(("PROMOTION", "You are now [RANK]"), ("decanus", "Decanus"));
            player.PlayerOpinions.Comrades.Score = 30;
            player.PlayerOpinions.Superior.Score = 15;
            bool finished = false;

            // The finished callback must wait for the player's click, not run when processing
            // ends.
            PromotionTests.Processor().Process(() => finished = true);
            Frames.Step();

            // The [RANK] placeholder is filled with the localized rank name.
            Assert.Equal("You are now Decanus", Shown);
            Assert.False(finished);
            Continue();
            Assert.True(finished);
            Assert.Null(Shown);
        }

        [Fact]
        public void AnAlertCannotBeContinuedBeforeItsMinimumTimeAndTheNextFollowsIt()
        {
            var continued = new List<string>();

            // The first alert has a minimum time of 1 and the second none. The click after 10
            // frames is ignored; after 21 frames in all it is accepted, and the second alert
            // follows it.
            AlertDispatcher.Dispatch("first", () => continued.Add("first"), 1f);
            AlertDispatcher.Dispatch("second", () => continued.Add("second"), 0f);
            Frames.Step(10);
            Continue();
            Assert.Equal("first", Shown);
            Frames.Step(11);
            Continue();
            Assert.Equal("second", Shown);
            Frames.Step();
            Continue();

            // Callbacks ran once each, in dispatch order.
            Assert.Equal(new[] { "first", "second" }, continued);
            Assert.Null(Shown);
        }
    }
}
