using PixelCrushers.DialogueSystem;
using Vellezo.Dorvevan.Common.Evaluators;
using Vellezo.Dorvevan.Lull.Happenings;
using Vellezo.Dorvevan.Lull.Happenings.Conditions;
using Vellezo.Dorvevan.Lull.Happenings.OpinionBased;
using Vellezo.Dorvevan.Lull.Misc;
using Xunit;
using static Dorvevan.Tests.Lull.LullWorld;
using static Dorvevan.Tests.Lull.LullTurnTests;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Lull
{
    public class HappeningTests
    {
        /// <summary>
        /// AtLeast rank 0 lets any rank through.
        /// </summary>
        private static RankRequirement AnyRank() => new RankRequirement().Set("reqType", RankRequirementType.AtLeast).Set("rank", 0);

        /// <summary>
        /// With a TrueCondition, only rank, repeatability and season decide whether the happening
        /// can be picked.
        /// </summary>
        private static Happening Happening(string conversation, bool repeatable = true, SeasonRestriction season = SeasonRestriction.NoRestrictions) =>
            Asset<Happening>(conversation).Set("narration", Narration(conversation)).Set("rank", AnyRank()).Set("condition", Asset<TrueCondition>())
                .Set("repeatable", repeatable).Set("restriction", season);

        /// <summary>
        /// Turns(1) fixes one happening turn per phase, so the single cluster's happening is always
        /// placed.
        /// </summary>
        private static RandomHappeningSelector OneHappeningPerPhase(params Happening[] happenings) =>
            RandomSelector(Turns(1), new[] { Asset<RandomHappeningCluster>().Set("happenings", happenings) });

        [Fact]
        public void RandomHappeningIsNarratedAtItsTurnAndNotRepeatedSoon()
        {
            var player = Start();
            var lull = MakeLull(turns: 2, randomSelector: OneHappeningPerPhase(Happening("RH_STORM")));

            // In a 2-turn lull the only happening turn is reached by spending one turn.
            lull.TurnRunner.SpendTurns(1);

            Assert.Equal("RH_STORM", DialogueManager.CurrentConversation);
            // The player's recurrence distance of 3 keeps a just-narrated happening ineligible.
            Assert.False(player.UsedHappenings.IsEligible("RH_STORM"));
        }

        [Fact]
        public void ActivityBoundNarrationGivesWayToTheTurnHappening()
        {
            Start();
            var alerts = Alerts();
            var lull = MakeLull(turns: 2, randomSelector: OneHappeningPerPhase(Happening("RH_STORM")));
            var messenger = Inactive<ExtraDutyMessenger>().Set("encounterMessage", "Something moves").Wake();

            // The duty narration has a chance of 1, yet it yields: the storm holds the turn and
            // the encounter message is never sent.
            lull.TurnRunner.Process(new ExtraDutyBoundPotentialNarration(1f, new[] { Narration("ED_AMBUSH") }, messenger));

            Assert.Equal("RH_STORM", DialogueManager.CurrentConversation);
            Assert.DoesNotContain("Something moves", alerts);
        }

        [Theory]
        [InlineData(SeasonRestriction.Cold, "RH_SNOW")]
        [InlineData(SeasonRestriction.Warm, null)]
        public void RandomHappeningMustSuitTheSeason(SeasonRestriction season, string expected)
        {
            Start();
            // A cold season over turns 0 to 5 covers the first turn. Only a cold-season happening
            // is narrated there, and a warm one leaves no conversation.
            var lull = MakeLull(turns: 2, coldStart: 0, coldEnd: 5, randomSelector: OneHappeningPerPhase(Happening("RH_SNOW", season: season)));

            lull.TurnRunner.SpendTurns(1);

            Assert.Equal(expected, DialogueManager.CurrentConversation);
        }

        [Fact]
        public void FixedTurnHappeningAlwaysTakesPlace()
        {
            var player = Start();
            // Marked as used and non-repeatable, the happening must still be narrated at its fixed
            // turn.
            player.UsedHappenings.RegisterNonRepeatable("FH_OATH");
            var fixedTurn = new TurnHappening().Set("turn", 2).Set("happening", Happening("FH_OATH", repeatable: false));
            var lull = MakeLull(turns: 4, randomSelector: RandomSelector(fixedTurns: new[] { fixedTurn }));

            lull.TurnRunner.SpendTurns(1);
            // Turn 1 holds nothing, because the fixed happening waits for turn 2.
            Assert.Null(DialogueManager.CurrentConversation);
            lull.TurnRunner.SpendTurns(1);

            Assert.Equal("FH_OATH", DialogueManager.CurrentConversation);
        }

        [Theory]
        [InlineData("1", "TBH_PRAISED")]
        [InlineData("-1", "TBH_SCOLDED")]
        [InlineData("0", null)]
        public void TraitBasedHappeningNarratesItsOutcome(string luaEvaluator, string expected)
        {
            Start();
            // The evaluator's result picks the outcome: "1" gives the positive narration, "-1" the
            // negative one, and "0" neither.
            var happening = Asset<TraitBasedHappening>().Set("luaEvaluator", luaEvaluator).Set("tbhId", "TBH_1").Set("rank", AnyRank())
                .Set("positiveNarration", Narration("TBH_PRAISED")).Set("negativeNarration", Narration("TBH_SCOLDED"));
            var selector = Asset<TraitBasedHappeningSelector>().Set("chancePerTurn", 1f).Set("happenings", new[] { happening });
            var lull = MakeLull(turns: 4, traitBased: selector);

            lull.TurnRunner.SpendTurns(1);

            Assert.Equal(expected, DialogueManager.CurrentConversation);
            // The happening's id is saved as picked even when no narration plays.
            Assert.Equal(new[] { "TBH_1" }, lull.TurnRunner.GetSaveData().PickedTraitBased);
        }

        [Theory]
        [InlineData(-100, 40)] // hated commander: the incident always strikes at the lull's first turn
        [InlineData(0, 50)]    // neutral opinion: no incident
        public void OpinionIncidentStrikesWhenTheOpinionIsLowEnough(int commanderOpinion, int expectedMood)
        {
            var player = Start(mood: 50);
            player.PlayerOpinions.Commander.Score = commanderOpinion;
            var alerts = Alerts();
            var incident = Asset<DislikedOpinionIncident>().Set("text", "You loathe him").Set("minMoodLoss", 10).Set("maxMoodLoss", 10)
                .Set("moodDecreaseTemplate", AlteredValues());
            // With AtMostScoreEvaluator and threshold -50, a score of -100 qualifies and 0 does
            // not. Frequency 1 makes a qualifying incident certain.
            var filter = Asset<OpinionIncidentFilter>().Set("frequency", 1f).Set("opinionEvaluator", Asset<AtMostScoreEvaluator>())
                .Set("opinionType", OpinionType.Commander).Set("opinionThreshold", -50).Set("rank", AnyRank()).Set("incident", incident);
            var lull = MakeLull(turns: 4, opinionIncidents: Asset<OpinionIncidentSelector>().Set("opinionIncidentFilters", new[] { filter }));

            lull.TurnRunner.SpendTurns(2);

            // The fixed loss of 10 gives 50 - 10 = 40, and without the incident mood stays 50.
            Assert.Equal(expectedMood, player.Stats.Mood);
            Assert.Equal(commanderOpinion < 0, alerts.Exists(a => a.StartsWith("You loathe him")));
        }
    }
}
