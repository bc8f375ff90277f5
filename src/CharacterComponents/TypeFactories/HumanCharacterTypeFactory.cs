/*
 * Humanoid character type factory. It exposes the humanoid body and builds services that use the
 * inventory: a cover calculator that also receives the body, and a penalty applier that receives
 * only the inventory. Each call returns a new instance.
 */
namespace Vellezo.Dorvevan.Characters.TypeFactories
{
    using Vellezo.Dorvevan.Inventory;
    using Anatomy;
    using Vellezo.Dorvevan.Inventory.Penalties;
    using UnityEngine;

    [CreateAssetMenu(fileName = "HumanoidCharTypeFactory", menuName = "Dorvevan/Character/Anatomy/TypeFactory/Humanoid")]
    public class HumanCharacterTypeFactory : CharacterTypeFactory
    {
        [SerializeField]
        private HumanoidBodyType body;

        public override IBody Body => this.body;

        public override ICoverCalculator MakeCoverCalculator(CharInventory inventory) => new HumanoidCoverCalculator(this.body, inventory);

        public override IEqPenaltyApplier MakeEqPenaltyApplier(CharInventory inventory) => new HumanoidEqPenaltyApplier(inventory);

        private void OnValidate()
        {
        }
    }
}
