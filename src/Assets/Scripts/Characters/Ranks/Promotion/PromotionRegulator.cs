/*
 * Decides whether the player is promoted to the next rank. It only considers the promotion rank
 * settings for that level whose opinion requirement is met. A setting with full vacancy promotes
 * at once; otherwise the one with the highest vacancy is rolled. A failed roll hands over to a
 * conspiracy attempt or a no-vacancy alert. Each promotion runs through a PromotionDispenser built
 * for the chosen setting and loaded with that level's opinion recalculators.
 */
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using Vellezo.Dorvevan.Rng;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Characters.Ranks.Promotion
{
  public class PromotionRegulator
  {
    private PromotionSettings settings;

    private List<DifferentOpinionHolder> opinionRecalculators;

    private ConspiracySettings conspiracySettings;

    public PromotionRegulator(PromotionSettings settings, List<DifferentOpinionHolder> opinionRecalculators, ConspiracySettings conspiracySettings)
    {
      this.settings = settings;
      this.opinionRecalculators = opinionRecalculators;
      this.conspiracySettings = conspiracySettings;
    }

    public void AttemptPromotion(IPlayer player, UnityAction finishCallback)
    {
      Rank nextRank = player.Rank.GetNextRank();

      // With no next rank, the attempt ends at once through the callback.
      if (nextRank == null)
      {
        finishCallback();
        return;
      }

      PromotionRankSetting promotionQualified = FullVacancyRetrieve(nextRank.Level, player.PlayerOpinions);
      
      if (promotionQualified != null)
      {
        ExecutePromotion(promotionQualified, player, finishCallback);
        return;
      }

      // Only settings below full vacancy are considered here, since full ones were tried above.
      promotionQualified = PossibleVacancyRetrieve(nextRank.Level, player.PlayerOpinions);

      if (promotionQualified != null)
      {
        if (RandomLocator.RandomGenerator.Roll(promotionQualified.Vacancy))
        {
          ExecutePromotion(promotionQualified, player, finishCallback);
        }
        else
        {
          AttemptConspiracy(player, promotionQualified, finishCallback);
        }

        return;
      }

      // No setting for the next level has its requirement met, so the attempt ends without any
      // message.
      finishCallback();
    }

    /// <summary>
    /// Returns the first match in list order, so among several full-vacancy settings for one level
    /// the earlier listed wins.
    /// </summary>
    private PromotionRankSetting FullVacancyRetrieve(int nextRankId, Opinions playerOpinions) =>
      settings.PromotionRankSettings
      .Where(prs => prs.RankLevel == nextRankId && prs.Vacancy >= 1f && prs.PromotionReq.IsSatisfied(playerOpinions))
      .FirstOrDefault();

    /// <summary>
    /// For example, two qualifying settings for level 3 with vacancies 0.4 and 0.7 yield the 0.7
    /// one, which AttemptPromotion then rolls.
    /// </summary>
    private PromotionRankSetting PossibleVacancyRetrieve(int nextRankId, Opinions playerOpinions) =>
      settings.PromotionRankSettings
      .Where(prs => prs.RankLevel == nextRankId && prs.Vacancy < 1f && prs.PromotionReq.IsSatisfied(playerOpinions))
      .OrderByDescending(prs => prs.Vacancy)
      .FirstOrDefault();

    private void AttemptConspiracy(IPlayer player, PromotionRankSetting promotionQualified, UnityAction finishCallback)
    {
      Conspiracy conspiracy = new Conspiracy(conspiracySettings);

      // Virtue below the threshold leads to the conspiracy offer. Otherwise the no-vacancy alert
      // is shown and the callback is handed to it.
      if (conspiracy.PonderConspiracy(player.Stats.Virtue))
      {
        conspiracy.OfferConspiracy(player, MakePromotionDispenser(promotionQualified), finishCallback);
      }
      else
      {
        AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(settings.NoVacancyMessage), finishCallback, 0f);
        return;
      }
    }

    private IEnumerable<DifferentOpinionHolder> GetOpinionRecalculators(int nextRankLevel) =>
      opinionRecalculators.Where(opRec => opRec.RankLevel == nextRankLevel);

    #region Executors

    private void ExecutePromotion(PromotionRankSetting promotionQualified, IPlayer player, UnityAction finishCallback)
    {
      IPromotionDispenser promDisp = MakePromotionDispenser(promotionQualified);

      promDisp.ExecutePromotion(player.Rank, player.PlayerOpinions, finishCallback);
    }

    /// <summary>
    /// The message key comes from the rank setting and the placeholder from the shared settings.
    /// The recalculators are those whose RankLevel equals the setting's level.
    /// </summary>
    private IPromotionDispenser MakePromotionDispenser(PromotionRankSetting promotionRankSetting)
    {
      IPromotionDispenser promDisp = new PromotionDispenser(promotionRankSetting.PromotionMessage, settings.RankPlaceHolder);

      foreach (var opRec in GetOpinionRecalculators(promotionRankSetting.RankLevel))
      {
        promDisp.AddOpinionRecalculator(opRec);
      }

      return promDisp;
    }

    #endregion
  }
}
