/*
 * Wraps a weapon for the item lists. Details and the equip verb come from the details writer it
 * was given. Equipping and removing work on the inventory's single weapon slot, unlike armor,
 * whose slot is looked up for each piece.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Equipment.Weapons;

namespace Vellezo.Dorvevan.Inventory.UI.Items
{
    public class WeaponWrapper : IItemWrapper
    {
        private IWeapon weapon;
        private IItemDetailsWriter detailsWriter;

        public WeaponWrapper(IWeapon weapon, IItemDetailsWriter detailsWriter)
        {
            this.weapon = weapon;
            this.detailsWriter = detailsWriter;
        }

        public IItem Item => weapon;

        public ItemInfoForDisplay GetDetails()
        {
            return detailsWriter.WriteDetails();
        }

        public string GetEquipVerb()
        {
            return detailsWriter.EquipVerb();
        }

        /// <summary>
        /// Wields the weapon, taking it from the stash if it was stored there
        /// </summary>
        public void EquipItem()
        {
            // The weapon is taken out of the stash before it is wielded, so it never ends up both
            // stored and held.
            var inventory = PlayerLocator.GetPlayer().Inventory;
            inventory.Weapon.Stash.RemoveItem(weapon);
            inventory.WieldWeapon(weapon);
        }

        public void RemoveItem()
        {
            var slot = PlayerLocator.GetPlayer().Inventory.Weapon;
            // The slot is cleared only when this weapon is the one held. Slot.Clear is described
            // as sending what it held to storage, so the stash removal comes afterwards and leaves
            // the weapon in neither place.
            if (slot.HeldWeapon == weapon)
            {
                slot.Clear();
            }
            slot.Stash.RemoveItem(weapon);
        }

        public void PublishImage(IItemPicture picture)
        {
            weapon.PublishImage(picture, null);
        }
    }
}
