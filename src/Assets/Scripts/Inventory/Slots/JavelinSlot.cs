using Vellezo.Dorvevan.Equipment.Weapons;

namespace Vellezo.Dorvevan.Inventory.Slots
{
    public class JavelinSlot : Slot
    {
        private IWeapon carriedJavelin;
        private int javelins;

        public JavelinSlot(SlotDescriptor descriptor) : base(descriptor)
        {
        }

        /// <summary>
        /// The kind of javelin carried
        /// </summary>
        public IWeapon CarriedJavelin
        {
            get { return carriedJavelin; }
            set { carriedJavelin = value; }
        }

        /// <summary>
        /// How many javelins are carried
        /// </summary>
        public int Javelins
        {
            get { return javelins; }
            set { javelins = value; }
        }

        public override void Clear()
        {
            Javelins = 0;
        }
    }
}
