/*
 * Supports a decoy action against a phalanx. It provides a hit roll whose attack value comes from
 * KnockdownSupport, an opposed check driven by a configurable formula, and feint-based fatigue and
 * stance loss. The hit roller and the opposed roller are built separately, and KnockdownSupport
 * also decides from the inventory whether the action is available.
 */
using UnityEngine;
using Vellezo.Dorvevan.Combat.ScoreCalculators;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Support;
using Vellezo.Dorvevan.Combat.Actions.Helpers.Shared;
using Vellezo.Dorvevan.Combat.Actions.Helpers.CheckFormulas;
using Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors;
using Vellezo.Dorvevan.Combat.Sfx;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Characters.Checks;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "VsPhalanxDecoyActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/VsPhalanx/Decoy")]
    public class VsPhalanxDecoyActionHelper : ActionHelper
    {
        [SerializeField]
        private CombatScoreCalculator scoreCalculator;
        [SerializeField]
        private InCombatChecker inCombatChecker;

        [Space(10)]
        [SerializeField]
        private float stanceLossMultiplier;
        /// <summary>
        /// Supplies the per-character value that both sides use in the opposed check.
        /// </summary>
        [SerializeField]
        private CheckFormula checkFormula;
        [SerializeField]
        private AttackFactor attackFactor;

        [Header("Helper Support")]
        [SerializeField, Tooltip("Support functionality for the this helper")]
        private KnockdownSupport knockdownSupport;

        [Header("Sounds")]
        [SerializeField]
        private ResistableEffectSet sounds;


        #region EXPOSED PROPERTIES

        public ResistableEffectSet Sounds { get { return sounds; } }
        public float StanceLossMultiplier { get { return stanceLossMultiplier; } }
        #endregion

        #region EXPOSED METHODS

        public HitRoller MakeHitRoller(ICharacter attacker, ICharacter defender)
        {
            float attackBase = knockdownSupport.GetAttackBase(attacker);
            float defenseBase = CombatBaseValueCalculator.DefenseBaseValue(defender.Fighter, defender.Attributes, defender.Skills, defender.Inventory, mainSettings.CharacterLimitsSettings.MaxValue);
            // The attacker's reach is passed as 0, so only the defender's weapon reach and
            // enclosed exemption shape the penalty; the defender must hold a weapon.
            float reachPenaltyCoefficient = ReachPenaltyCoefficient(0, defender.Inventory.Weapon.HeldWeapon.Reach, defender.Fighter.IsUnderEnclosedExemptPenalty);
            // The knockdown coefficient joins the reach penalty and attack factor as one product.
            float attackerFactor = reachPenaltyCoefficient * attackFactor.GetFactor(attacker, mainSettings) * knockdownSupport.GetKnockdownCoefficient(attacker);

            float score1 = scoreCalculator.CalculateAttackScore(attackBase, attacker.Stats, attackerFactor);
            float score2 = scoreCalculator.CalculateDefenseScore(defenseBase, defender.Stats, DefenderCoefficient(defender));

            return base.MakeHitRoller(score1, score2);
        }

        public OpposedCheckRoller MakeOpposedCheckRoller(ICharacter performer, ICharacter opposer)
        {
            // Both performer and opposer are scored by the same checkFormula.Formula.
            return new OpposedCheckRoller(performer, opposer, checkFormula.Formula, inCombatChecker);
        }

        public int GetFatigueCost()
        {
            // Charged at the feint cost, not the attack cost.
            return mainSettings.FatigueCostSettings.Feint;
        }

        public float GetDefenderStanceLoss()
        {
            // Loss within the feint range, scaled by stanceLossMultiplier.
            return StanceLoss(mainSettings.StanceLossSettings.FeintLossMin, mainSettings.StanceLossSettings.FeintLossMax, stanceLossMultiplier);
        }

        public float GetResistedStanceLoss()
        {
            // Computes a fresh defender loss and scales it by FeintResistedCoeff; it does not
            // reuse a value from an earlier call.
            return GetDefenderStanceLoss() * mainSettings.StanceLossSettings.FeintResistedCoeff;
        }

        public bool IsActionAvailableByEq(CharInventory inventory)
        {
            // Availability is decided entirely by KnockdownSupport.
            return knockdownSupport.IsActionAvailableByEq(inventory);
        }
        #endregion

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
