/*
 * Supplies knockdown values from a held shield: a dedicated knockdown base value computed from
 * skills, and the held shield's own knockdown coefficient.
 */
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.ScoreCalculators;
using Vellezo.Dorvevan.Inventory;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Support
{
    public class ShieldKnockdownSupport : KnockdownSupport
    {
        public override float GetAttackBase(ICharacter attacker)
        {
            return CombatBaseValueCalculator.KnockdownBaseValue(attacker.Skills);
        }

        public override float GetKnockdownCoefficient(ICharacter attacker)
        {
            return attacker.Inventory.Shield.HeldShield.KnockDownCoeff;
        }

        public override bool IsActionAvailableByEq(CharInventory performerInventory)
        {
            // The action is available only while a shield is held; GetKnockdownCoefficient reads
            // the held shield directly, so it relies on this check passing first.
            return performerInventory.Shield.HeldShield != null;
        }
    }
}
