/*
 * Picks the opponent an AI targets by weighting each one by the inverse of health times defense
 * times stance, so weaker opponents weigh more. Opponents whose product is zero form a separate
 * pool that takes priority. The chosen pool is trimmed by discardProportionThreshold, and one
 * entry is drawn with the supplied random source.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.ScoreCalculators;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.AI
{
    [CreateAssetMenu(fileName = "OpponentChoiceConduct", menuName = "Dorvevan/Combat/AI/OpponentChoiceConduct")]
    public class OpponentChoiceConduct : ScriptableObject
    {
        [SerializeField] CharacterLimitsSettings charLimitsSettings = default;

        [SerializeField]
        [Tooltip("All the potential targets whose weight is less than this proportion of the highest weight, will be discarded")]
        float discardProportionThreshold = default;

        public ICharacter SelectTarget(ICollection<ICharacter> opponents, IRandom random)
        {
            // A single opponent is returned without any weighting; an empty collection skips the
            // loop and ends at the final null.
            if (opponents.Count == 1)
                return opponents.First();

            var candidates = new List<ProportionValue<ICharacter>>();
            var defenselessCandidates = new List<ProportionValue<ICharacter>>();

            foreach (var item in opponents)
            {
                var health = item.Stats.Health;

                var defenseBaseVal = CombatBaseValueCalculator.DefenseBaseValue(item.Fighter, item.Attributes, item.Skills, item.Inventory, charLimitsSettings.MaxValue);

                var worthiness = health * defenseBaseVal * item.Stats.Stance;

                if (worthiness == 0)
                {
                    // 0 health, 0 defense or 0 stance
                    var weight = 1 / (float)health;
                    defenselessCandidates.Add(ProportionValue.Create(weight, item));
                }
                else if (defenselessCandidates.Count == 0)
                {
                    var weight = 1 / worthiness;
                    candidates.Add(ProportionValue.Create(weight, item));
                }
            }

            if (defenselessCandidates.Count > 0)
                return ProportionValue.ChooseByRandom(FilterUnfit(defenselessCandidates), random).Value;
            else if (candidates.Count > 0)
                return ProportionValue.ChooseByRandom(FilterUnfit(candidates), random).Value;

            return null;
        }

        /// <summary>
        /// An opponent with health 10, defense 0.5 and stance 0.8 has a product of 4 and weighs
        /// 0.25. With a threshold of 0.6 the cut-off is 0.15, so an opponent weighing 0.125 is
        /// dropped.
        /// </summary>
        IEnumerable<ProportionValue<ICharacter>> FilterUnfit(ICollection<ProportionValue<ICharacter>> canditates)
        {
            var threshold = canditates.Max(pv => pv.Proportion) * discardProportionThreshold;
            return canditates.Where(pv => pv.Proportion >= threshold);
        }

        void OnValidate()
        {
        }
    }
}
