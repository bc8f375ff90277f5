/*
 * Character type factory for phalanx bodies. Like the quadruped factory, it returns null-object
 * cover and penalty services and ignores the inventory, differing only in its body asset. Each
 * call makes a new instance.
 */
namespace Vellezo.Dorvevan.Characters.TypeFactories
{
    using Vellezo.Dorvevan.Inventory;
    using Anatomy;
    using Vellezo.Dorvevan.Inventory.Penalties;
    using UnityEngine;

    [CreateAssetMenu(fileName = "PhalanxCharTypeFactory", menuName = "Dorvevan/Character/Anatomy/TypeFactory/Phalanx")]
    public class PhalanxCharacterTypeFactory : CharacterTypeFactory
    {
        [SerializeField]
        private PhalanxBodyType body;

        public override IBody Body => this.body;

        public override ICoverCalculator MakeCoverCalculator(CharInventory inventory) => new NullCoverCalculator();

        public override IEqPenaltyApplier MakeEqPenaltyApplier(CharInventory inventory) => new NullEqPenaltyApplier();

        private void OnValidate()
        {
        }
    }
}
