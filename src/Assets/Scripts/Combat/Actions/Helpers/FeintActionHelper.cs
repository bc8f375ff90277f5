/*
 * Supplies the numbers for resolving a feint: a HitRoller for whether it lands, an opposed check
 * for resistance, the fatigue cost, and the defender's stance loss in full or resisted form. The
 * sub-action helper passed in shapes both the attack factor and the check formula, so the chosen
 * feint type changes both rolls.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Checks;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Sub;
using Vellezo.Dorvevan.Combat.ScoreCalculators;
using Vellezo.Dorvevan.Combat.Sfx;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "FeintActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/Feint")]
    public class FeintActionHelper : ActionHelper
    {
        [SerializeField]
        private CombatScoreCalculator scoreCalculator;
        [SerializeField]
        private InCombatChecker inCombatChecker;

        [Header("Sounds")]
        [SerializeField]
        private ResistableEffectSet feintSounds;

        public ResistableEffectSet FeintSounds { get { return feintSounds; } }

        /// <summary>
        /// Follows the same score pipeline as an attack, but uses the feint base value and the
        /// sub-action's factor where an attack uses body-part chance. Reach, enclosed penalty and
        /// Handiness still multiply in, so both characters need a held weapon.
        /// </summary>
        public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender, IFeintSubActionHelper subHelper)
        {
            float attackerSkill = CombatBaseValueCalculator.FeintBaseValue(attacker.Skills, attacker.Inventory);
            float defenderSkill = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills, defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);

            float reachPenalty = ReachPenaltyCoefficient(attacker.Inventory.Weapon.HeldWeapon.Reach, defender.Inventory.Weapon.HeldWeapon.Reach, defender.Fighter.IsUnderEnclosedExemptPenalty);
            float enclsdPenalty = EnclosedPenaltyCoefficient(attacker.Fighter, attacker.Inventory.Weapon.HeldWeapon);

            float subActionFactor = subHelper.GetAttackFactor(attacker, mainSettings);

            float factor = reachPenalty * enclsdPenalty * subActionFactor * attacker.Inventory.Weapon.HeldWeapon.Handiness;
            float attackerScore = scoreCalculator.CalculateAttackScore(attackerSkill, attacker.Stats, factor);
            float defenderScore = scoreCalculator.CalculateDefenseScore(defenderSkill, defender.Stats, DefenderCoefficient(defender));

            return MakeHitRoller(attackerScore, defenderScore);
        }

        /// <summary>
        /// The sub-action helper's CheckFormula decides which character value each side brings to
        /// the contest.
        /// </summary>
        public OpposedCheckRoller MakeOpposedCheckRoller(ICharacter performer, ICharacter opposer, IFeintSubActionHelper subHelper)
        {
            return new OpposedCheckRoller(performer, opposer, subHelper.CheckFormula, inCombatChecker);
        }

        public int GetFatigueCost()
        {
            return mainSettings.FatigueCostSettings.Feint;
        }

        /// <summary>
        /// Rolls within the feint loss range, then scales the result by multiplier.
        /// </summary>
        public float GetDefenderStanceLoss(float multiplier)
        {
            return StanceLoss(mainSettings.StanceLossSettings.FeintLossMin, mainSettings.StanceLossSettings.FeintLossMax, multiplier);
        }

        /// <summary>
        /// Takes a fresh roll rather than reusing an earlier one, then scales it by
        /// FeintResistedCoeff; for example, a roll of 10 with multiplier 1 and a coefficient of 0.5
        /// gives 5.
        /// </summary>
        public float GetResistedStanceLoss(float multiplier)
        {
            float originalStanceLoss = GetDefenderStanceLoss(multiplier);
            return originalStanceLoss * mainSettings.StanceLossSettings.FeintResistedCoeff;
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
