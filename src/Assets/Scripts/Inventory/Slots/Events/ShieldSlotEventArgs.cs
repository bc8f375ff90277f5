/*
 * Event data holding the shield a slot now holds. ShieldSlot sends null here when the slot is
 * cleared.
 */
using System;
using Vellezo.Dorvevan.Equipment.Shields;

namespace Vellezo.Dorvevan.Inventory.Slots.Events
{
    public class ShieldSlotEventArgs : EventArgs
    {
        public ShieldSlotEventArgs(Shield heldShield)
        {
            HeldShield = heldShield;
        }

        public Shield HeldShield { get; }
    }
}
