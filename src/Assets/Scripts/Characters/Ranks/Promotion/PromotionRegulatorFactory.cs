/*
 * Exposes the promotion settings, opinion recalculators and conspiracy settings as inspector
 * fields, and builds a PromotionRegulator from them on request.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Ranks.Promotion
{
  /// <summary>
  /// Factory for <see cref="PromotionRegulator"/>
  /// </summary>
  public class PromotionRegulatorFactory : MonoBehaviour
  {
    [SerializeField]
    [Tooltip("Settings for promotion availability and requirements")]
    private PromotionSettings settings;

    [SerializeField]
    [Tooltip("Used for recalculating the opinion in case the holder of a specific opinion changes with a new rank")]
    private List<DifferentOpinionHolder> opinionRecalculators;

    [SerializeField]
    [Tooltip("Settings used for conspiracy (when the player qualifies for a rank that is not currently available)")]
    private ConspiracySettings conspiracySettings;

    /// <summary>
    /// Each call returns a new regulator that shares the same serialized list and settings assets.
    /// </summary>
    public PromotionRegulator MakePromotionRegulator() =>
      new PromotionRegulator(settings, opinionRecalculators, conspiracySettings);
  }
}
