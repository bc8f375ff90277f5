/*
 * Scores and damages an attack against a phalanx, as a ScriptableObject asset. MakeHitRoller
 * compares the attacker's weapon-based attack value against the defender's normal defense. The
 * attack value is scaled by reach, enclosed-space, attack-factor and weapon handiness multipliers.
 * GetDamage rolls the weapon's damage and reduces it with fixed protection values held on this
 * asset, not with a target's armor; fatigue and stance loss come from the shared settings.
 */
using UnityEngine;
using Vellezo.Dorvevan.Combat.ScoreCalculators;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Equipment.Utils;
using Vellezo.Dorvevan.Rng;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Inventory;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "VsPhalanxAttackActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/VsPhalanx/Attack")]
    public class VsPhalanxAttackActionHelper : ActionHelper
    {

        [SerializeField]
        private CombatScoreCalculator scoreCalculator;

        [SerializeField]
        private StrengthDamageMultiplier strengthDamageMultiplier;

        [Space(10)]
        [SerializeField]
        private AttackFactor attackFactor;

        /// <summary>
        /// Scales the missed-attack stance loss range in GetAttackerStanceLoss.
        /// </summary>
        [SerializeField, Tooltip("Stance loss multiplier on failed attack")]
        private float failedStanceLossMultiplier;
        [SerializeField, Tooltip("Damage multiplier for this attack")]
        private float damageMultiplier;
        /// <summary>
        /// Fixed protection of the phalanx, combined with antiArmorResistance and the weapon in
        /// GetDamage.
        /// </summary>
        [SerializeField, Tooltip("Damage resistance of the phalanx")]
        private int damageProtection;
        [SerializeField, Tooltip("Anti armor resistance of the phalanx")]
        private int antiArmorResistance;


        [Header("Sounds")]
        [SerializeField]
        private BasicEffectSet attackSounds;

        #region EXPOSED PROPERTIES

        #region SOUNDS

        public BasicEffectSet AttackSounds { get { return attackSounds; } }

        #endregion

        #region PARAMETERS

        public float DamageMultiplier { get { return damageMultiplier; } }
        public int DamageProtection { get { return damageProtection; } }
        public int AntiArmorResistance { get { return antiArmorResistance; } }

        #endregion

        #endregion

        #region EXPOSED METHODS

        public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender)
        {
            float attackBase = CombatBaseValueCalculator.AttackBaseValue(attacker.Skills, attacker.Inventory);
            float defenseBase = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills, defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);

            IWeapon attackerWeapon = attacker.Inventory.Weapon.HeldWeapon;
            // Both characters must hold a weapon, since each HeldWeapon's Reach is read directly;
            // the defender's enclosed-exemption flag also shapes the coefficient.
            float reachCoefficient = ReachPenaltyCoefficient(attackerWeapon.Reach, defender.Inventory.Weapon.HeldWeapon.Reach, defender.Fighter.IsUnderEnclosedExemptPenalty);
            float enclosedPenalty = EnclosedPenaltyCoefficient(attacker.Fighter, attackerWeapon);

            // The multipliers are chained, so a zero in any one of them makes the whole attacker
            // factor zero.
            float attackerFactor = reachCoefficient * enclosedPenalty * attackFactor.GetFactor(attacker, mainSettings) * attacker.Inventory.Weapon.HeldWeapon.Handiness;

            float score1 = scoreCalculator.CalculateAttackScore(attackBase, attacker.Stats, attackerFactor);
            float score2 = scoreCalculator.CalculateDefenseScore(defenseBase, defender.Stats, DefenderCoefficient(defender));

            return base.MakeHitRoller(score1, score2);
        }

        public ArmorReducedDamage GetDamage(ICharacter attacker)
        {
            IWeapon attackerWeapon = attacker.Inventory.Weapon.HeldWeapon;

            IRandom gen = GetRandomGenerator();

            int damageToDeal = DamageRoller.RollDamage(attackerWeapon, gen);
            damageToDeal = strengthDamageMultiplier.GetDamage(attacker.Attributes.Strength, damageToDeal);

            // this.damageProtection names the field, not the local being declared on the left.
            int damageProtection = DamageProtectionCalculator.CalculateDamageProtection(attackerWeapon, antiArmorResistance, this.damageProtection);

            // Applies this asset's damageMultiplier in place of a body part multiplier.
            return FinalDamage(damageToDeal, damageProtection, damageMultiplier);
        }

        public float GetAttackerStanceLoss()
        {
            // A random loss in the missed-attack range, scaled by failedStanceLossMultiplier.
            return StanceLoss(mainSettings.StanceLossSettings.AttackerMissedLossMin, mainSettings.StanceLossSettings.AttackerMissedLossMax, failedStanceLossMultiplier);
        }

        public int GetFatigueCost()
        {
            // Costs the same fatigue as a normal attack.
            return mainSettings.FatigueCostSettings.Attack;
        }

        #endregion

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
