/*
 * Supplies the numbers for resolving a knockdown: the hit roll, a Strength contest, the fatigue
 * cost, and separate stance losses for the defender and attacker in normal and resisted outcomes.
 * A serialized KnockdownSupport asset provides the attacker's base value, an extra coefficient and
 * the equipment availability check. The sub-action helper adds its own attack factor to the hit
 * roll.
 */
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Sub;
using Vellezo.Dorvevan.Combat.ScoreCalculators;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Support;
using Vellezo.Dorvevan.Combat.Sfx;
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Inventory;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "KnockdownActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/Knockdown")]
    public class KnockdownActionHelper : ActionHelper
    {
        [SerializeField]
        private CombatScoreCalculator scoreCalculator;
        [SerializeField]
        private InCombatChecker inCombatChecker;

        [Header("Helper Support")]
        [SerializeField, Tooltip("Support functionality for the knockdown helper")]
        private KnockdownSupport knockdownSupport;

        [Header("Sounds")]
        [SerializeField]
        private ResistableEffectSet knockdownSounds;

        public ResistableEffectSet KnockdownSounds { get { return knockdownSounds; } }

        /// <summary>
        /// The attacker's reach is passed as 0, so only the defender's weapon reach enters the
        /// comparison, and neither the enclosed penalty nor weapon Handiness is applied. The
        /// support asset's knockdown coefficient multiplies in instead, so 1 × 1.2 × 0.5 gives 0.6.
        /// </summary>
        public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender, IKnockdownSubActionHelper subActionHelper)
        {
            float attackerSkill = knockdownSupport.GetAttackBase(attacker);
            float defenderSkill = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills, defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);

            float reachPenalty = ReachPenaltyCoefficient(0, defender.Inventory.Weapon.HeldWeapon.Reach, defender.Fighter.IsUnderEnclosedExemptPenalty);

            float subActionFactor = subActionHelper.GetAttackFactor(attacker, mainSettings);

            float knockdownCoefficient = knockdownSupport.GetKnockdownCoefficient(attacker);

            float atkFactor = reachPenalty * subActionFactor * knockdownCoefficient;
            float attackerScore = scoreCalculator.CalculateAttackScore(attackerSkill, attacker.Stats, atkFactor);
            float defenderScore = scoreCalculator.CalculateDefenseScore(defenderSkill, defender.Stats, DefenderCoefficient(defender));

            return MakeHitRoller(attackerScore, defenderScore);
        }

        /// <summary>
        /// Both sides are compared on Strength, and defenderFactor goes to
        /// SetOpposerRebalanceFactor before the roller is returned.
        /// </summary>
        public OpposedCheckRoller MakeOpposedCheckRoller(ICharacter attacker, ICharacter defender, float defenderFactor)
        {
            OpposedCheckRoller checkRoller = new OpposedCheckRoller(attacker, defender, Formula, inCombatChecker);
            checkRoller.SetOpposerRebalanceFactor(defenderFactor);
            return checkRoller;

            // A local function may be declared after the return; it is passed as the check formula
            // above.
            float Formula(ICharacter c)
            {
                return c.Attributes.Strength;
            }
        }

        public int GetFatigueCost()
        {
            return mainSettings.FatigueCostSettings.Knockdown;
        }

        public float GetDefenderStanceLoss(float multiplier)
        {
            return StanceLoss(mainSettings.StanceLossSettings.KnockdownLossMin, mainSettings.StanceLossSettings.KnockdownLossMax, multiplier);
        }

        /// <summary>
        /// Rolls within the knockdown-missed range with no multiplier.
        /// </summary>
        public float GetAttackerStanceLoss()
        {
            return GetRandomGenerator().RollInterval(mainSettings.StanceLossSettings.KnockdownMissedLossMin, mainSettings.StanceLossSettings.KnockdownMissedLossMax);
        }

        /// <summary>
        /// Takes a fresh defender roll and scales it by the resisted coefficient; a roll of 8 with
        /// multiplier 1 and a coefficient of 0.25 gives 2.
        /// </summary>
        public float GetDefenderResistedStanceLoss(float multiplier)
        {
            return GetDefenderStanceLoss(multiplier) * mainSettings.StanceLossSettings.KnockdownResistedDefenderCoeff;
        }

        /// <summary>
        /// Also takes a fresh roll, so it is independent of any earlier GetAttackerStanceLoss
        /// result.
        /// </summary>
        public float GetAttackerResistedStanceLoss()
        {
            return GetAttackerStanceLoss() * mainSettings.StanceLossSettings.KnockdownResistedAttackerCoeff;
        }

        /// <summary>
        /// The support asset alone decides whether the equipment in the inventory allows a
        /// knockdown.
        /// </summary>
        public bool IsActionAvailableByEq(CharInventory inventory)
        {
            return knockdownSupport.IsActionAvailableByEq(inventory);
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
