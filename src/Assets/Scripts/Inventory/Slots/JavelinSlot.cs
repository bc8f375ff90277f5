/*
 * A slot that holds one carried javelin weapon and a javelin count. Clearing it resets only the
 * count and keeps CarriedJavelin as it is.
 */
using Vellezo.Dorvevan.Equipment.Weapons;

namespace Vellezo.Dorvevan.Inventory.Slots
{
    public class JavelinSlot : Slot
    {
        public JavelinSlot(SlotDescriptor descriptor) : base(descriptor)
        {
        }

        public IWeapon CarriedJavelin { get; set; }

        public int Javelins { get; set; }

        public override void Clear()
        {
            Javelins = 0;
        }
    }
}
