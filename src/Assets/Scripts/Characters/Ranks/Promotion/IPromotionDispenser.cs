/*
 * Carries out a promotion from a rank and the player's opinions, taking a UnityAction callback;
 * opinion recalculators can be added separately.
 */
using Vellezo.Dorvevan.Characters.Relationships;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Characters.Ranks.Promotion
{
  public interface IPromotionDispenser
  {
    void AddOpinionRecalculator(DifferentOpinionHolder recalculator);
    void ExecutePromotion(PlayerRank rank, Opinions playerOpinions, UnityAction promotionCallback);
  }
}
