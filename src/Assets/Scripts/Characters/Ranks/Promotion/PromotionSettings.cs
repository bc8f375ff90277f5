/*
 * Gathers the per-rank promotion settings, the no-vacancy message key and the rank name
 * placeholder used by the promotion regulator.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Ranks.Promotion
{
  /// <summary>
  /// All settings regarding promotion
  /// </summary>
  public class PromotionSettings: ScriptableObject
  {
    /// <summary>
    /// A level may have several entries; the regulator filters them by level, vacancy and
    /// requirement.
    /// </summary>
    [SerializeField]
    [Tooltip("Promotion settings for every rank")]
    private List<PromotionRankSetting> promotionRankSettings;

    [SerializeField]
    [Tooltip("Message explaining that the played would have been promoted if there was a position available")]
    private string noVacancyMessage;

    /// <summary>
    /// Passed to each PromotionDispenser, which swaps it for the localized rank name in promotion
    /// messages.
    /// </summary>
    [SerializeField]
    [Tooltip("Rank name placeholder in promotion messages")]
    private string rankPlaceHolder;

    public IEnumerable<PromotionRankSetting> PromotionRankSettings => promotionRankSettings;

    public string RankPlaceHolder => rankPlaceHolder;

    public string NoVacancyMessage => noVacancyMessage;

    private void OnValidate()
    {

    }
  }
}
