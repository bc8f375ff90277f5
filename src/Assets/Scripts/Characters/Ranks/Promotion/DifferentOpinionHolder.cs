/*
 * Base for assets whose AlterOpinion the promotion dispenser calls after a promotion to the level
 * matching RankLevel.
 */
using Vellezo.Dorvevan.Characters.Relationships;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Ranks.Promotion
{
  public abstract class DifferentOpinionHolder : ScriptableObject
  {
    [SerializeField]
    [Tooltip("Rank triggering this opinion holder change")]
    private int rankLevel;

    public int RankLevel => rankLevel;

    public abstract void AlterOpinion(Opinions playerOpinions);

    protected virtual void OnValidate()
    {

    }
  }
}
