/*
 * Tuning asset that decides whether an AI fighter may take a respite and how strongly it favours
 * one. CanRespite checks the performer's fatigue against its endurance and checks the opponents'
 * stance. GetWeight scales a base weight by how long since the last respite, by fatigue relative
 * to opponents and by recent respites.
 */
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.AI
{
    [CreateAssetMenu(fileName = "RespiteConduct", menuName = "Dorvevan/Combat/AI/RespiteConduct")]
    public class RespiteConduct : ScriptableObject
    {
        [SerializeField]
        [Tooltip("When fatigue is below this percentage of total endurance, a respite action will not be chosen when enemies are present")]
        private float fatigueEnduranceThreshold;
        [SerializeField]
        [Tooltip("Minimum weight of the Respite action")]
        private float minWeight;
        [SerializeField]
        [Tooltip("Maximum weight of the Respite action")]
        private float maxWeight;
        [SerializeField]
        [Tooltip("Apply maximum weight when a fighter has not respited for this number of actions or more")]
        private float maxConsecutiveNoRespite;
        [SerializeField]
        [Tooltip("This values, divided by the number of consecutive respites, multiplies the weight of this action")]
        private float tooManyRespitesWeightFactor;
        [SerializeField]
        [Tooltip("AI won't consider itself at a disadvantage it's fatigue is above this threshold")]
        private float fatigueDisadvantageTolerance;
        [SerializeField]
        [Tooltip("The weight of this action is multiplied by this value if the AI considers itself at a disadvantage")]
        private float disadvantageWeightMultiplier;

        public bool CanRespite(Characters.ICharacter performer)
        {
            // A respite needs fatigue above endurance times fatigueEnduranceThreshold and every
            // opponent at cap stance. With no opponents, only the fatigue test matters.
            return IsFatiguedEnough(performer, fatigueEnduranceThreshold) && (performer.Fighter.Side.Opponents.Count == 0 || !performer.Fighter.Side.Opponents.Any(o => !o.Stats.IsAtCapStance()));
        }

        public float GetWeight(Characters.ICharacter performer)
        {
            var consecutiveNoRespites = performer.Fighter.RespiteCounter.ConsecutiveNoRespites;
            // Mathf.Lerp clamps the fraction to 0..1, so the weight rises from minWeight and stays
            // at maxWeight once the count reaches maxConsecutiveNoRespite; e.g. min 1, max 5,
            // limit 4 and count 2 give 3.
            var weight = Mathf.Lerp(minWeight, maxWeight, consecutiveNoRespites / maxConsecutiveNoRespite);
            if (IsFatiguedEnough(performer, fatigueDisadvantageTolerance) && performer.Fighter.Side.Opponents.Count > 0)
            {
                // Fatigue is compared as a share of each fighter's fatigue level size. The
                // multiplier applies only when no opponent has a strictly higher share, so ties
                // count as a disadvantage.
                var ownFatigueTolerance = (float)performer.Stats.Fatigue / (float)performer.Stats.GetFatigueLevelSize();
                if (!performer.Fighter.Side.Opponents.Any(o => (float)o.Stats.Fatigue / (float)o.Stats.GetFatigueLevelSize() > ownFatigueTolerance))
                {
                    weight *= disadvantageWeightMultiplier;
                }
            }
            if (performer.Fighter.RespiteCounter.RecentRespitesInfluence > 0)
            {
                // Divides by the weight of recent respites: factor 2 with influence 4 halves the
                // weight, and zero influence leaves it unchanged.
                weight *= tooManyRespitesWeightFactor / performer.Fighter.RespiteCounter.RecentRespitesInfluence;
            }
            return weight;
        }

        private bool IsFatiguedEnough(Characters.ICharacter performer, float threshold)
        {
            return performer.Stats.Fatigue > performer.Attributes.Endurance * threshold;
        }

        private void OnValidate()
        {
        }
    }
}
