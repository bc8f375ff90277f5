/*
 * Owns an ArmorEnhancement started from a default option. When applied, it builds the selected
 * armor, wears it in the matching inventory slot and removes the previously worn item from that
 * slot's stash.
 */
namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class ArmorEnhancementContainer : IEnhancementApplier
    {
        private ArmorEnhancement enhancement;
        public ArmorEnhancementContainer(ArmorEnhancementData defaultArmor, IEnhancementPointsTracker pointsTracker)
        {
            enhancement = new ArmorEnhancement(defaultArmor, pointsTracker);
        }

        public ArmorEnhancement Enhancement => enhancement;

        #region IEnhancementApplier Members
        public void ApplyEnhancement(IPlayer player)
        {
            var newArmor = enhancement.ArmorSelected.MakeArmor();
            var armorSlot = player.Inventory.GetArmorSlot(newArmor);
            // Captured before Wear, because afterwards the slot's worn item is the new armor.
            var oldArmor = armorSlot.WornItem;
            armorSlot.Wear(newArmor);
            armorSlot.Stash.RemoveItem(oldArmor);
        }
        #endregion
    }
}
