using System.Collections.Generic;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Ranks;
using Vellezo.Dorvevan.Characters.Ranks.Promotion;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Management.Alerts;
using Xunit;
using static Dorvevan.Tests.Equipment.Items;

namespace Dorvevan.Tests.Characters
{
    public class PromotionTests
    {
        internal static PromotionInterludeEndProcessor Processor(float vacancy, int comradesReq)
        {
            var rankSetting = Asset<PromotionRankSetting>("ToDecanus").Set("rankLevel", 1).Set("vacancy", vacancy).Set("promotionMessage", "promotion.msg")
                .Set("promotionReq", Asset<PromotionRequirement>("Req").Set("comradesOpinionReq", comradesReq).Set("superiorOpinionReq", 10).Set("commanderOpinionReq", 0));
            var settings = Asset<PromotionSettings>("Promotion").Set("promotionRankSettings", new List<PromotionRankSetting> { rankSetting })
                .Set("noVacancyMessage", "promotion.novacancy").Set("rankPlaceHolder", "rank");
            var tribunes = Asset<TribunesDifferentOpinionHolder>("Tribunes").Set("rankLevel", 1).Set("comradesPositiveThreshold", 20)
                .Set("comradesOpinionDivisor", 2).Set("commanderOpinionDivisor", 4).Set("reduction", 5);
            var factory = World.Make<PromotionRegulatorFactory>(f => f.Set("settings", settings)
                .Set("opinionRecalculators", new List<DifferentOpinionHolder> { tribunes })
                .Set("conspiracySettings", Asset<ConspiracySettings>("Conspiracy").Set("virtueNegativeReq", -50)));
            return World.Make<PromotionInterludeEndProcessor>(p => p.Set("promotionRegulatorFactory", factory));
        }

        // The alert box: shows each message and continues when closed.
        private class AlertBox : System.IDisposable
        {
            public List<string> Shown { get; } = new List<string>();

            public AlertBox() => AlertDispatcher.MessageDispatched += Show;

            private void Show(object sender, AlertEventArgs e)
            {
                Shown.Add(e.Message);
                e.ActionOnContinue?.Invoke();
            }

            public void Dispose() => AlertDispatcher.MessageDispatched -= Show;
        }

        [Fact]
        public void AQualifiedSoldierIsPromotedAndHisNewSuperiorJudgesHimAnew()
        {
            var player = World.Player();
            World.ProvideLocalizer(("promotion.msg", "You are now [rank]"), ("decanus", "Decanus"));
            player.PlayerOpinions.Comrades.Score = 30;
            player.PlayerOpinions.Superior.Score = 15;
            player.PlayerOpinions.Commander.Score = 8;
            using var alerts = new AlertBox();
            bool finished = false;

            Processor(vacancy: 1f, comradesReq: 25).Process(() => finished = true);

            Assert.Equal(1, player.Rank.CurrentRank);
            Assert.Equal("decanus", player.Rank.CurrentRankNameLocalizationKey);
            Assert.Equal(15 - 5 + (30 - 20) / 2 + 8 / 4, player.PlayerOpinions.Superior.Score);
            Assert.Equal(new[] { "You are now Decanus" }, alerts.Shown.ToArray());
            Assert.True(finished);
        }

        [Theory]
        [InlineData(1f, 40, 0, null)]
        [InlineData(0f, 25, 0, "promotion.novacancy")]
        [InlineData(1f, 25, 1, null)]
        public void WithoutRequirementsVacancyOrHigherRankTheCareerGoesOnUnchanged(float vacancy, int comradesReq, int startRank, string expectedAlert)
        {
            var player = World.Player();
            player.Rank.OverrideRank(startRank);
            player.PlayerOpinions.Comrades.Score = 30;
            player.PlayerOpinions.Superior.Score = 15;
            using var alerts = new AlertBox();
            bool finished = false;

            Processor(vacancy, comradesReq).Process(() => finished = true);

            Assert.Equal(startRank, player.Rank.CurrentRank);
            Assert.Equal(15, player.PlayerOpinions.Superior.Score);
            Assert.Equal(expectedAlert == null ? new string[0] : new[] { expectedAlert }, alerts.Shown.ToArray());
            Assert.True(finished);
        }
    }
}
