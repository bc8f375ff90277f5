/*
 * Wraps a piece of armor for the item lists. Details and the equip verb come from the details
 * writer it was given. Equipping and removing work on the armor slot that the player's inventory
 * matches to this armor.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Equipment.Armors;

namespace Vellezo.Dorvevan.Inventory.UI.Items
{
    public class ArmorWrapper : IItemWrapper
    {
        private Armor armor;
        private IItemDetailsWriter detailsWriter;

        public ArmorWrapper(Armor armor, IItemDetailsWriter detailsWriter)
        {
            this.armor = armor;
            this.detailsWriter = detailsWriter;
        }

        public IItem Item => armor;

        public ItemInfoForDisplay GetDetails()
        {
            return detailsWriter.WriteDetails();
        }

        public string GetEquipVerb()
        {
            return detailsWriter.EquipVerb();
        }

        /// <summary>
        /// Wears the armor, taking it from the stash if it was stored there
        /// </summary>
        public void EquipItem()
        {
            // The armor is taken out of its stash before it is worn, so it never ends up both
            // stored and worn.
            var inventory = PlayerLocator.GetPlayer().Inventory;
            inventory.GetArmorSlot(armor).Stash.RemoveItem(armor);
            inventory.WearArmor(armor);
        }

        public void RemoveItem()
        {
            var slot = PlayerLocator.GetPlayer().Inventory.GetArmorSlot(armor);
            // The slot is cleared only when this armor is the one worn. Slot.Clear is described as
            // sending what it held to storage, so the stash removal comes afterwards and leaves
            // the armor in neither place.
            if (slot.WornItem == armor)
            {
                slot.Clear();
            }
            slot.Stash.RemoveItem(armor);
        }

        public void PublishImage(IItemPicture picture)
        {
            armor.PublishImage(picture, null);
        }
    }
}
