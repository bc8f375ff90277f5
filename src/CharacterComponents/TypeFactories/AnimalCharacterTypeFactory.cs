/*
 * Character type factory for quadrupeds. It exposes the quadruped body asset and returns
 * null-object cover and equipment penalty services, ignoring the inventory passed in. Each Make
 * call creates a new instance.
 */
namespace Vellezo.Dorvevan.Characters.TypeFactories
{
    using Vellezo.Dorvevan.Inventory;
    using Anatomy;
    using Vellezo.Dorvevan.Inventory.Penalties;
    using UnityEngine;

    [CreateAssetMenu(fileName = "QuadrupedCharTypeFactory", menuName = "Dorvevan/Character/Anatomy/TypeFactory/Quadruped")]
    public class AnimalCharacterTypeFactory : CharacterTypeFactory
    {
        [SerializeField]
        private QuadrupedBodyType body;

        public override IBody Body => this.body;

        public override ICoverCalculator MakeCoverCalculator(CharInventory inventory) => new NullCoverCalculator();

        public override IEqPenaltyApplier MakeEqPenaltyApplier(CharInventory inventory) => new NullEqPenaltyApplier();

        private void OnValidate()
        {
        }
    }
}
