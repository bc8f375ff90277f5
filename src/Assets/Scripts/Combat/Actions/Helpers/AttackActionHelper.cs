/*
 * Supplies each number needed to resolve an attack on a chosen body part, using the shared
 * settings and three serialized calculator assets. It builds a HitRoller from attack and defense
 * scores, rolls weapon damage scaled by Strength, and finds the armor covering the targeted part.
 * It then reduces that cover by the attacker's weapon skill, attempts a bypass roll and applies
 * the body part's damage multiplier. AttemptArmorBypass needs both the real cover from
 * ArmorRealCover and the CoveringArmor from GetCoveringArmor.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.ScoreCalculators;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Equipment.Armors.Cover;
using Vellezo.Dorvevan.Equipment.Utils;
using Vellezo.Dorvevan.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "AttackActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/Attack")]
    public class AttackActionHelper : ActionHelper
    {
        [SerializeField]
        private CombatScoreCalculator scoreCalculator;
        [SerializeField]
        private StrengthDamageMultiplier strengthDamageMultiplier;
        [SerializeField]
        private ArmorBypassCalculator armorBypassCalculator;

        [Header("Sounds")]
        [SerializeField]
        private AttackEffectSet attackSounds;

        public AttackEffectSet AttackSounds { get { return attackSounds; } }

        /// <summary>
        /// The attack factor multiplies reach penalty, enclosed penalty, the part's TargetChance
        /// and the weapon's Handiness, and a soft-spot strike also multiplies in
        /// SoftSpotAttackCoeff. For example, 1 × 0.8 × 0.5 × 1 = 0.4, which becomes 0.2 with a
        /// coefficient of 0.5. Both characters need a held weapon, because each weapon's Reach is
        /// read.
        /// </summary>
        public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender, BodyPartType bpTarget, bool softSpot)
        {
            float attackerSkill = CombatBaseValueCalculator.AttackBaseValue(attacker.Skills, attacker.Inventory);
            float defenderSkill = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills, defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);
            IWeapon atkWpnProps = attacker.Inventory.Weapon.HeldWeapon;
            float reachPenalty = ReachPenaltyCoefficient(atkWpnProps.Reach, defender.Inventory.Weapon.HeldWeapon.Reach, defender.Fighter.IsUnderEnclosedExemptPenalty);
            float enclsdPenalty = EnclosedPenaltyCoefficient(attacker.Fighter, atkWpnProps);
            float factor = reachPenalty * enclsdPenalty * bpTarget.TargetChance * attacker.Inventory.Weapon.HeldWeapon.Handiness;
            if (softSpot)
            {
                factor *= mainSettings.ArmorBypassSettings.SoftSpotAttackCoeff;
            }

            float attackerScore = scoreCalculator.CalculateAttackScore(attackerSkill, attacker.Stats, factor);
            float defenderScore = scoreCalculator.CalculateDefenseScore(defenderSkill, defender.Stats, DefenderCoefficient(defender));
            return MakeHitRoller(attackerScore, defenderScore);
        }

        /// <summary>
        /// Rolls the held weapon's damage with the shared generator, then the strength multiplier
        /// asset turns that roll into the base damage using the attacker's Strength.
        /// </summary>
        public int GetBaseDamage(ICharacter attacker)
        {
            IWeapon weapon = attacker.Inventory.Weapon.HeldWeapon;
            Rng.IRandom rnd = GetRandomGenerator();
            int baseDamage = DamageRoller.RollDamage(weapon, rnd);
            return strengthDamageMultiplier.GetDamage(attacker.Attributes.Strength, baseDamage);
        }

        /// <summary>
        /// Rolls within the attacker-missed range; unlike the base StanceLoss, no multiplier is
        /// applied.
        /// </summary>
        public float GetAttackerStanceLoss()
        {
            return GetRandomGenerator().RollInterval(mainSettings.StanceLossSettings.AttackerMissedLossMin, mainSettings.StanceLossSettings.AttackerMissedLossMax);
        }

        public int GetFatigueCost()
        {
            return mainSettings.FatigueCostSettings.Attack;
        }

        /// <summary>
        /// The target's own cover calculator works out the cover, capped by MaxArmorCover from the
        /// settings.
        /// </summary>
        public CoveringArmor GetCoveringArmor(ICharacter target, BodyPartType bpTarget)
        {
            return target.CoverCalculator.CalculateCover(bpTarget, mainSettings.ArmorBypassSettings.MaxArmorCover);
        }

        /// <summary>
        /// Both cover methods pass the attacker's skill for the held weapon's skill type, the total
        /// cover and the soft-spot flag; they differ only in which calculator method they call.
        /// </summary>
        public float ArmorRealCover(ICharacter attacker, CoveringArmor coveringArmor, bool softSpot)
        {
            return armorBypassCalculator.RealCover(attacker.Skills.WeaponSkill(attacker.Inventory.Weapon.HeldWeapon.SkillType), coveringArmor.TotalCover, softSpot);
        }

        public float ArmorNormalizedRealCover(ICharacter attacker, CoveringArmor coveringArmor, bool softSpot)
        {
            return armorBypassCalculator.NormalizedRealCover(attacker.Skills.WeaponSkill(attacker.Inventory.Weapon.HeldWeapon.SkillType), coveringArmor.TotalCover, softSpot);
        }

        /// <summary>
        /// A successful bypass roll yields an ArmorBypassData with no armor; a failed roll yields
        /// one carrying the piece chosen by SelectHitArmor.
        /// </summary>
        public ArmorBypassData AttemptArmorBypass(float realCover, CoveringArmor coveringArmor)
        {
            return armorBypassCalculator.ArmorBypassRoll(realCover) ? new ArmorBypassData() : new ArmorBypassData(coveringArmor.SelectHitArmor());
        }

        public ArmorReducedDamage FinalDamage(int baseDamage, int damageReduction, BodyPartType bpTarget)
        {
            return FinalDamage(baseDamage, damageReduction, bpTarget.DamageMultiplier);
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
