/*
 * Holds the minimum opinion scores required from comrades, superior and commander, each limited to
 * -100..100.
 */
using Vellezo.Dorvevan.Characters.Relationships;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Ranks.Promotion
{
  /// <summary>
  /// Specific rank promotion requirements
  /// </summary>
  [CreateAssetMenu(fileName = "PromotionReq", menuName = "Dorvevan/Character/Promotion/Requirement")]
  public class PromotionRequirement : ScriptableObject
  {
    [SerializeField]
    [Range(-100, 100)]
    private int comradesOpinionReq;

    [SerializeField]
    [Range(-100, 100)]
    private int superiorOpinionReq;

    [SerializeField]
    [Range(-100, 100)]
    private int commanderOpinionReq;

    /// <summary>
    /// All three scores must reach their minimum. With minimums 10, 20 and 0, scores of 15, 20 and
    /// -5 fail on the commander.
    /// </summary>
    public bool IsSatisfied(Opinions opinions) =>
      opinions.Comrades.Score >= comradesOpinionReq &&
      opinions.Superior.Score >= superiorOpinionReq &&
      opinions.Commander.Score >= commanderOpinionReq;
  }
}
