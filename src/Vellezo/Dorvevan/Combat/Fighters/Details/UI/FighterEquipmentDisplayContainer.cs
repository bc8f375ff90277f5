/*
 * Forwards an inventory to the IFighterEquipmentDisplay on the same GameObject, which it looks up
 * in Awake.
 */
using UnityEngine;

using Vellezo.Dorvevan.Inventory;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    [RequireComponent(typeof(IFighterEquipmentDisplay))]
    public class FighterEquipmentDisplayContainer : MonoBehaviour
    {
        private IFighterEquipmentDisplay eqDisplay;

        public void DisplayEquipment(CharInventory inventory)
        {
            eqDisplay.DisplayEquipment(inventory);
        }

        /// <summary>
        /// eqDisplay stays null until Awake runs, so DisplayEquipment must not be called before
        /// then.
        /// </summary>
        private void Awake()
        {
            eqDisplay = GetComponent<IFighterEquipmentDisplay>();
        }
    }
}
