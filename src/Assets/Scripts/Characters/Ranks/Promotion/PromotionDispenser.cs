/*
 * Carries out one promotion. It raises the player's rank by one level and lets each registered
 * opinion recalculator adjust the opinions. It then shows a localized message naming the rank,
 * passing the callback on to the alert dispatcher.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters.Relationships;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Characters.Ranks.Promotion
{
  public class PromotionDispenser : IPromotionDispenser
  {
    private ICollection<DifferentOpinionHolder> opRecalculators;

    private string promotionMessageLocKey;

    private string rankNamePlaceHolder;

    public PromotionDispenser(string promotionMessageLocKey, string rankNamePlaceHolder)
    {
      this.promotionMessageLocKey = promotionMessageLocKey;
      this.rankNamePlaceHolder = rankNamePlaceHolder;
      opRecalculators = new List<DifferentOpinionHolder>();
    }

    public void AddOpinionRecalculator(DifferentOpinionHolder recalculator)
    {
      opRecalculators.Add(recalculator);
    }

    public void ExecutePromotion(PlayerRank rank, Opinions playerOpinions, UnityAction promotionCallback)
    {
      // The rank is promoted first, so the recalculators and the message see the new rank. At the
      // top level Promote does nothing, and the message names the current rank.
      rank.Promote();

      foreach (DifferentOpinionHolder recalculator in opRecalculators)
      {
        recalculator.AlterOpinion(playerOpinions);
      }

      //show message
      ILocalizer translator = Interface.Localization.TranslationLocator.Translator;
      string promMsg = Interface.Localization.TranslationLocator.Translator.LocalizeKey(promotionMessageLocKey);
      // The placeholder text inside the localized message is replaced by the rank's localized
      // name.
      promMsg = translator.SetParam(promMsg, rankNamePlaceHolder, rank.CurrentRankLocalizedName(translator));
      AlertDispatcher.Dispatch(promMsg, promotionCallback, 0f);
    }
  }
}
