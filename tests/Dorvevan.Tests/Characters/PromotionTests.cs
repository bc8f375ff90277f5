/*
 * Tests the promotion step at the end of an interlude. Processor provides dice that decide whether
 * a post is free, and builds the processor over the first scene's promotion regulator. AlertBox
 * listens to the static alert dispatcher, records each message and continues at once, so Process
 * reaches its completion callback within the call. The tests then check the rank, the superior's
 * opinion and the alerts shown.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Ranks.Promotion;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Host;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Rng;
using Dorvevan.Tests.Actions;
using Dorvevan.Tests.Combat;
using Xunit;

namespace Dorvevan.Tests.Characters
{
    public class PromotionTests
    {
        // An interlude's end, pointed at the first scene's promotion regulator factory; the dice say whether the post is free.
        internal static PromotionInterludeEndProcessor Processor(bool postFree = true)
        {
            // This must run after World.Player, which provides its own random generator and would
            // replace these dice.
            RandomLocator.ProvideRandomGenerator(new Dice(postFree));
            var factory = Scene.FromFirstScene((root, prefabs) => FirstScene.Promotion(root, FirstScene.Confirms(prefabs)));
            return World.Make<PromotionInterludeEndProcessor>(p => p.Set("promotionRegulatorFactory", factory));
        }

        // The alert box: shows each message and continues when closed.
        private class AlertBox : System.IDisposable
        {
            /// <summary>
            /// The messages in the order they were sent.
            /// </summary>
            public List<string> Shown { get; } = new List<string>();

            /// <summary>
            /// The dispatcher's event is static, so this handler sees alerts from any code until it
            /// is removed.
            /// </summary>
            public AlertBox() => AlertDispatcher.MessageDispatched += Show;

            private void Show(object sender, AlertEventArgs e)
            {
                Shown.Add(e.Message);
                // Running the continue action at once stands in for the player closing the alert,
                // so the processor goes on without waiting.
                e.ActionOnContinue?.Invoke();
            }

            /// <summary>
            /// Unsubscribing keeps later tests from recording alerts through this box.
            /// </summary>
            public void Dispose() => AlertDispatcher.MessageDispatched -= Show;
        }

        [Fact]
        public void AQualifiedSoldierIsPromotedAndHisNewSuperiorJudgesHimAnew()
        {
            // There are three ranks, so a decanus at rank 1 has a higher rank to reach.
            var player = World.Player(ranks: World.Ranks(World.Rank(0, "miles"), World.Rank(1, "decanus"), World.Rank(2, "centurio")));
            player.Rank.OverrideRank(1);
            // The message for the PROMOTION key contains "[RANK]", which is filled with the
            // localised name of the new rank.
            World.ProvideLocalizer(("PROMOTION", "You are now [RANK]"), ("centurio", "Centurio"));
            // A comrades score of 30 qualifies here, while 5 fails in the theory below; the other
            // two opinions feed the new superior's score.
            player.PlayerOpinions.Comrades.Score = 30;
            player.PlayerOpinions.Superior.Score = 15;
            player.PlayerOpinions.Commander.Score = 8;
            // Disposed at the end of the test, which detaches the handler.
            using var alerts = new AlertBox();
            bool finished = false;

            Processor().Process(() => finished = true);

            Assert.Equal(2, player.Rank.CurrentRank);
            Assert.Equal("centurio", player.Rank.CurrentRankNameLocalizationKey);
            // 15 - 5 + (30 - 20) / 2 + 8 / 4 = 10 + 5 + 2 = 17.
            Assert.Equal(15 - 5 + (30 - 20) / 2 + 8 / 4, player.PlayerOpinions.Superior.Score);
            Assert.Equal(new[] { "You are now Centurio" }, alerts.Shown.ToArray());
            Assert.True(finished);
        }

        /// <summary>
        /// Rows: too few comrades; no free post, which shows the no-vacancy alert; already at rank
        /// 1, the highest of the default two ranks.
        /// </summary>
        [Theory]
        [InlineData(true, 5, 0, null)]
        [InlineData(false, 30, 0, "PROMOTION_NO_VACANCY")]
        [InlineData(true, 30, 1, null)]
        public void WithoutRequirementsVacancyOrHigherRankTheCareerGoesOnUnchanged(bool postFree, int comrades, int startRank, string expectedAlert)
        {
            var player = World.Player();
            player.Rank.OverrideRank(startRank);
            player.PlayerOpinions.Comrades.Score = comrades;
            player.PlayerOpinions.Superior.Score = 15;
            using var alerts = new AlertBox();
            bool finished = false;

            Processor(postFree).Process(() => finished = true);

            Assert.Equal(startRank, player.Rank.CurrentRank);
            Assert.Equal(15, player.PlayerOpinions.Superior.Score);
            // The localizer set up by World.Player has no entries, so the alert shows its key as
            // is.
            Assert.Equal(expectedAlert == null ? new string[0] : new[] { expectedAlert }, alerts.Shown.ToArray());
            Assert.True(finished);
        }
    }
}
