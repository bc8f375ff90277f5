/*
 * Supports a push against a phalanx. It provides a hit roll whose attack value comes from
 * KnockdownSupport, and a Strength-against-Strength opposed check. It also gives knockdown fatigue
 * and stance losses for both the victim and the attacker. Each side has its own multiplier, and
 * the resisted variants scale those losses by separate coefficients from the shared settings.
 */
using UnityEngine;
using Vellezo.Dorvevan.Combat.ScoreCalculators;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Support;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Characters.Common;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "VsPhalanxPushActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/VsPhalanx/Push")]
    public class VsPhalanxPushActionHelper : ActionHelper
    {
        [SerializeField]
        private CombatScoreCalculator scoreCalculator;
        [SerializeField]
        private InCombatChecker inCombatChecker;

        [Space(10)]
        [Header("Helper Support")]
        [SerializeField, Tooltip("Support functionality for the knockdown helper")]
        private KnockdownSupport knockdownSupport;

        [Space(10)]
        [SerializeField]
        private AttackFactor attackFactor;

        /// <summary>
        /// Scales the knockdown loss range applied to the pushed defender.
        /// </summary>
        [SerializeField]
        private float victimStanceLossMultiplier;
        /// <summary>
        /// Scales the missed-knockdown loss range applied to the attacker.
        /// </summary>
        [SerializeField]
        private float attackerStanceLossMultiplier;

        [Header("Sounds")]
        [SerializeField]
        private ResistableEffectSet sounds;

        #region EXPOSED PROPERTIES

        public ResistableEffectSet Sounds { get { return sounds; } }
        public float VictimStanceLossMultiplier { get { return victimStanceLossMultiplier; } }
        public float AttackerStanceLossMultiplier { get { return attackerStanceLossMultiplier; } }
        #endregion

        #region EXPOSED METHODS

        public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender)
        {
            float attackBase = knockdownSupport.GetAttackBase(attacker);
            float defenseBase = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills, defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);
            // The attacker's reach is 0, so only the defender's held weapon reach and enclosed
            // exemption shape the penalty; the defender must hold a weapon.
            float reachPenaltyCoefficient = ReachPenaltyCoefficient(0, defender.Inventory.Weapon.HeldWeapon.Reach, defender.Fighter.IsUnderEnclosedExemptPenalty);
            // The reach penalty, attack factor and knockdown coefficient multiply together into
            // one factor.
            float attackerFactor = reachPenaltyCoefficient * attackFactor.GetFactor(attacker, mainSettings) * knockdownSupport.GetKnockdownCoefficient(attacker);

            float score1 = scoreCalculator.CalculateAttackScore(attackBase, attacker.Stats, attackerFactor);
            float score2 = scoreCalculator.CalculateDefenseScore(defenseBase, defender.Stats, DefenderCoefficient(defender));

            return base.MakeHitRoller(score1, score2);
        }

        public OpposedCheckRoller MakeOpposedCheckRoller(ICharacter performer, ICharacter opposer)
        {
            // Both sides are scored on raw Strength alone, with no skill weighting.
            System.Func<ICharacter, float> mainSkillConditionalSelect = (ICharacter c) => c.Attributes.Strength;

            return new OpposedCheckRoller(performer, opposer, mainSkillConditionalSelect, inCombatChecker);
        }

        public int GetFatigueCost()
        {
            // Charged at the knockdown cost.
            return mainSettings.FatigueCostSettings.Knockdown;
        }

        public float GetDefenderStanceLoss()
        {
            // The victim's loss within the knockdown range, scaled by victimStanceLossMultiplier.
            return StanceLoss(mainSettings.StanceLossSettings.KnockdownLossMin, mainSettings.StanceLossSettings.KnockdownLossMax, victimStanceLossMultiplier);
        }

        public float GetAttackerStanceLoss()
        {
            // The attacker's loss within the missed-knockdown range, scaled by
            // attackerStanceLossMultiplier.
            return StanceLoss(mainSettings.StanceLossSettings.KnockdownMissedLossMin, mainSettings.StanceLossSettings.KnockdownMissedLossMax, attackerStanceLossMultiplier);
        }

        public float GetDefenderResistedStanceLoss()
        {
            // A freshly computed defender loss scaled by KnockdownResistedDefenderCoeff.
            return GetDefenderStanceLoss() * mainSettings.StanceLossSettings.KnockdownResistedDefenderCoeff;
        }

        public float GetAttackerResistedStanceLoss()
        {
            // A freshly computed attacker loss scaled by KnockdownResistedAttackerCoeff.
            return GetAttackerStanceLoss() * mainSettings.StanceLossSettings.KnockdownResistedAttackerCoeff;
        }

        public bool IsActionAvailableByEq(CharInventory inventory)
        {
            return knockdownSupport.IsActionAvailableByEq(inventory);
        }
        #endregion

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
