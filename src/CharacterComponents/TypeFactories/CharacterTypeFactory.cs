/*
 * Base asset for character types: supplies a body and builds a cover calculator and an equipment
 * penalty applier for a given character inventory.
 */
namespace Vellezo.Dorvevan.Characters.TypeFactories
{
    using Vellezo.Dorvevan.Inventory;
    using Anatomy;
    using UnityEngine;
    using Vellezo.Dorvevan.Inventory.Penalties;

    public abstract class CharacterTypeFactory : ScriptableObject
    {
        public abstract IBody Body { get; }
        public abstract IEqPenaltyApplier MakeEqPenaltyApplier(CharInventory inventory);
        public abstract ICoverCalculator MakeCoverCalculator(CharInventory inventory);
    }
}
