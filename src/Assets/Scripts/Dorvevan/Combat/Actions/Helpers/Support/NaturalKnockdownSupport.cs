/*
 * Supplies knockdown values that need no equipment: the usual attack base value from skills and
 * inventory, and the knockdown coefficient from the body's natural parameters.
 */
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.ScoreCalculators;
using Vellezo.Dorvevan.Inventory;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Support
{
    public class NaturalKnockdownSupport : KnockdownSupport
    {
        public override float GetAttackBase(ICharacter attacker)
        {
            return CombatBaseValueCalculator.AttackBaseValue(attacker.Skills, attacker.Inventory);
        }

        public override float GetKnockdownCoefficient(ICharacter attacker)
        {
            return attacker.Body.NaturalParameters.KnockdownCoeff;
        }

        public override bool IsActionAvailableByEq(CharInventory performerInventory)
        {
            // No equipment is required, so the action is available whatever the inventory holds.
            return true;
        }
    }
}
