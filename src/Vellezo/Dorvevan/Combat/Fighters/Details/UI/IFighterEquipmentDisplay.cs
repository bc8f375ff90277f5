using Vellezo.Dorvevan.Inventory;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    /// <summary>
    /// Contract for a component that shows a character's inventory.
    /// </summary>
    public interface IFighterEquipmentDisplay
    {
        void DisplayEquipment(CharInventory inventory);
    }
}
