/*
 * Describes one way to reach a rank level: the opinion requirement, the promotion message key and
 * a vacancy chance.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Dorvevan.Characters.Ranks.Promotion
{
  /// <summary>
  /// Settings for promotion for a specific rank
  /// </summary>
  [CreateAssetMenu(fileName = "PromotionRankSetting", menuName = "Dorvevan/Character/Promotion/RankSetting")]
  public class PromotionRankSetting : ScriptableObject
  {
    /// <summary>
    /// Compared with the level of the next rank; data saved under the name rankId still loads into
    /// this field.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("rankId")]
    private int rankLevel;

    [SerializeField]
    [Tooltip("Promotion requirements")]
    private PromotionRequirement promotionReq;

    [SerializeField]
    [Tooltip("Message to show on promotion")]
    private string promotionMessage;

    /// <summary>
    /// A value of 1 counts as a sure opening. Anything lower is rolled when the player qualifies,
    /// and a failed roll leads to the conspiracy path.
    /// </summary>
    [SerializeField]
    [Range(0f, 1f)]
    [Tooltip("Chance that the position will be free when the player is eligible")]
    private float vacancy;

    public int RankLevel => rankLevel;

    public PromotionRequirement PromotionReq => promotionReq;

    public string PromotionMessage => promotionMessage;

    public float Vacancy => vacancy;

    private void OnValidate()
    {
      
    }
  }
}
