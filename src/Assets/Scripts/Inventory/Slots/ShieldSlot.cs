/*
 * A slot holding a single shield. Subscribers to ShieldChanged are told each time the shield is
 * assigned.
 */
using System;
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Inventory.Slots.Events;

namespace Vellezo.Dorvevan.Inventory.Slots
{
    public class ShieldSlot : Slot
    {
        public event EventHandler<ShieldSlotEventArgs> ShieldChanged;

        private Shield heldShield;

        public ShieldSlot(SlotDescriptor descriptor) : base(descriptor)
        {
        }

        public Shield HeldShield
        {
            get { return heldShield; }
            // Every assignment raises ShieldChanged, even when the same shield is set again. Clear
            // goes through this setter too, so listeners also see a cleared slot as a null shield.
            set
            {
                heldShield = value;
                ShieldChanged?.Invoke(this, new ShieldSlotEventArgs(heldShield));
            }
        }

        public override void Clear()
        {
            HeldShield = null;
        }
    }
}
