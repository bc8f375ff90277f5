/*
 * Base ScriptableObject for combat action helpers, holding the shared MainCombatSettings asset and
 * the arithmetic that derived helpers reuse. It hands out the random generator from RandomLocator
 * and builds a HitRoller from two scores. It also turns reach, enclosed space and shields into
 * multipliers that subclasses fold into attack and defense scores.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.Fighters.Details.Reach;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Combat.Actions.Types.SubActions;
using Vellezo.Dorvevan.Equipment.Utils;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers
{
    public abstract class ActionHelper : ScriptableObject
    {
        private const int MINIMUM_UNPROTECTED_DAMAGE = 1;

        [SerializeField] protected MainCombatSettings mainSettings;
        protected IRandom GetRandomGenerator()
        {
            return RandomLocator.RandomGenerator;
        }

        protected HitRoller MakeHitRoller(float attackerScore, float defenderScore)
        {
            return new HitRoller(attackerScore, defenderScore);
        }

        /// <summary>
        /// Returns the inferior-reach coefficient only when OpponentReachComparer finds the
        /// defender at an advantage; otherwise it returns 1, which leaves the product unchanged.
        /// </summary>
        protected float ReachPenaltyCoefficient(int attackerReach, int defenderReach,
            bool isDefUnderEnclosedExemptPenalty)
        {
            OpponentReachComparer comparer = new OpponentReachComparer();
            if (comparer.IsDefenderAdvantage(attackerReach, defenderReach, isDefUnderEnclosedExemptPenalty))
            {
                return mainSettings.SpatialSettings.InferiorReachCoefficient;
            }

            return 1f;
        }

        /// <summary>
        /// The exempt check comes first, so a fighter under the exempt penalty gets
        /// EnclosedExemptWeaponPenalty even if the enclosed rule would also apply.
        /// </summary>
        protected float EnclosedPenaltyCoefficient(Fighters.IFighter fighter, IWeapon weapon)
        {
            ISpatialSettings spatialSetts = mainSettings.SpatialSettings;
            if(fighter.IsUnderEnclosedExemptPenalty)
            {
                return mainSettings.SpatialSettings.EnclosedExemptWeaponPenalty;
            }

            if(spatialSetts.IsEnclosedPenaltyAppliable(fighter.Side.Enclosed, weapon.SkillType, weapon.Reach))
            {
                return mainSettings.SpatialSettings.EnclosedSpaceAttackCoefficient;
            }

            return 1f;
        }

        /// <summary>
        /// A held shield's DefenseCoeff overrides everything else; without a shield, an enclosed
        /// side gets the enclosed-space coefficient unless the defender is a phalanx, and every
        /// other case gets 1.
        /// </summary>
        protected float DefenderCoefficient(ICharacter defender)
        {
            if (defender.Inventory.Shield.HeldShield != null)
            {
                return defender.Inventory.Shield.HeldShield.DefenseCoeff;
            }

            bool isDefPhalanx = defender.Fighter.IsPhalanx;
            return defender.Fighter.Side.Enclosed && !isDefPhalanx ? mainSettings.SpatialSettings.EnclosedSpaceDefenseCoefficient : 1f;
        }

        /// <summary>
        /// Example: base 10, reduction 4 and multiplier 1.5 give an actual of 6 and damage floor(9)
        /// = 9, and 4 is passed as the absorbed part. A reduction above the base clamps actual to
        /// 0.
        /// </summary>
        protected ArmorReducedDamage FinalDamage(int baseDamage, int damageReduction, float multiplier)
        {
            int actualDamage = Mathf.Max(baseDamage - damageReduction, 0);

            int damage = Mathf.FloorToInt(actualDamage * multiplier);
            // An unarmored hit that floors to 0, such as base 1 with multiplier 0.5, still deals
            // 1; an armored hit can deal 0.
            if (damage == 0 && damageReduction == 0)
            {
                damage = MINIMUM_UNPROTECTED_DAMAGE;
            }

            return new ArmorReducedDamage(baseDamage - actualDamage, damage);
        }
        
        /// <summary>
        /// Scales a roll taken between minLoss and maxLoss from the shared generator.
        /// </summary>
        protected float StanceLoss(float minLoss, float maxLoss, float multiplier)
        {
            float stanceLoss = GetRandomGenerator().RollInterval(minLoss, maxLoss);

            return stanceLoss * multiplier;
        }

        protected virtual void OnValidate()
        {
        }
    }   
}
