/*
 * Base for assets that supply three things for a knockdown: whether the performer's equipment
 * allows it, the attack base value, and the knockdown coefficient. Each subclass decides where
 * these values come from.
 */
using UnityEngine;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Inventory;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Support
{
    public abstract class KnockdownSupport : ScriptableObject
    {
        #region Public API

        public abstract bool IsActionAvailableByEq(CharInventory performerInventory);

        public abstract float GetAttackBase(ICharacter attacker);

        public abstract float GetKnockdownCoefficient(ICharacter attacker);

        #endregion
    }
}
