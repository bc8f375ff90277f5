/*
 * Holds one wielded weapon, falling back to a natural weapon when empty; wielding a new weapon
 * first clears the slot, so a real weapon it held goes to the stash, while a natural one is just
 * replaced.
 */
using Vellezo.Dorvevan.Equipment.Weapons;

namespace Vellezo.Dorvevan.Inventory.Slots
{
    public class WeaponSlot : Slot
    {
        private IWeapon heldWeapon;
        private IWeapon naturalWeapon;
        private Stash<IWeapon> stash;

        public WeaponSlot(SlotDescriptor descriptor, Stash<IWeapon> storage, IWeapon naturalWeapon) : base(descriptor)
        {
            this.stash = storage;
            this.naturalWeapon = naturalWeapon;
            this.heldWeapon = naturalWeapon;
        }

        /// <summary>
        /// The wielded weapon, or the natural one (not real) when empty-handed
        /// </summary>
        public IWeapon HeldWeapon => heldWeapon;

        public Stash<IWeapon> Stash => stash;

        public bool Wield(IWeapon weapon)
        {
            // Re-wielding the held weapon returns early, so it is not stashed and still held at
            // once.
            if (weapon == heldWeapon)
            {
                return true;
            }
            Clear();
            heldWeapon = weapon;
            return true;
        }

        public void Store(IWeapon weapon)
        {
            stash.AddItem(weapon);
        }

        public override void Clear()
        {
            if (heldWeapon.IsReal)
            {
                Store(heldWeapon);
            }
            heldWeapon = naturalWeapon;
        }
    }
}
