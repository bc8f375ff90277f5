using Vellezo.Dorvevan.Equipment;

namespace Vellezo.Dorvevan.Inventory.Slots
{
    public abstract class Slot
    {
        private SlotDescriptor descriptor;

        protected Slot(SlotDescriptor descriptor)
        {
            this.descriptor = descriptor;
        }

        public EquipmentType EqType => descriptor.EqType;

        /// <summary>
        /// Empties the slot, sending what it held to storage when there is one
        /// </summary>
        public abstract void Clear();
    }
}
