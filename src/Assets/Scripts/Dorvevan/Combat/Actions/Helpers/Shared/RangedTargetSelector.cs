/*
 * Picks the body part of a target that a ranged attack strikes, by a weighted random choice over
 * every part of the target's body. A non-marksman weights each part by its target chance alone. A
 * marksman also multiplies by the part's damage multiplier and by the share of cover it lacks,
 * computed against the maximum armor cover from settings.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Utils;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Shared
{
    public class RangedTargetSelector : ScriptableObject
    {
        [SerializeField] private ArmorBypassSettings armorBypassSettings;

        public BodyPartType PickBodyPart(ICharacter target, bool marksman)
        {
            System.Func<BodyPartType, float> chanceCalculator;
            if (marksman)
            {
                chanceCalculator = (BodyPartType bp) =>
                {
                    Equipment.Armors.Cover.CoveringArmor cover = target.CoverCalculator.CalculateCover(bp, armorBypassSettings.MaxArmorCover);

                    // E.g. a target chance of 0.2, a damage multiplier of 2 and 0.5 of cover
                    // lacking give a weight of 0.2.
                    return bp.TargetChance * bp.DamageMultiplier * cover.LackingCoverPercentage;
                };
            }
            else
            {
                chanceCalculator = (BodyPartType bp) => { return bp.TargetChance; };
            }

            List<ProportionValue<BodyPartType>> choices = new List<ProportionValue<BodyPartType>>();

            foreach (BodyPartType bp in target.Body.Parts)
            {
                choices.Add(ProportionValue.Create(chanceCalculator(bp), bp));
            }

            return ProportionValue.ChooseByRandom(choices, Rng.RandomLocator.RandomGenerator).Value;
        }
    }
}
