using UnityEngine;

using Vellezo.Dorvevan.Inventory;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    /// <summary>
    /// Equipment display that accepts an inventory and shows nothing from it.
    /// </summary>
    public class PlayerFighterEquipmentDisplay : MonoBehaviour, IFighterEquipmentDisplay
    {
        public void DisplayEquipment(CharInventory inventory)
        {
        }
    }

}
