using Vellezo.Dorvevan.Equipment;

namespace Vellezo.Dorvevan.Inventory.UI.Items
{
    /// <summary>
    /// An item shown in an item list (shop, sale, loot), with the actions that can be done on it
    /// </summary>
    public interface IItemWrapper
    {
        IItem Item { get; }

        /// <summary>
        /// Writes the details of the item for display
        /// </summary>
        ItemInfoForDisplay GetDetails();

        /// <summary>
        /// Verb of the equip button for this item (wield, wear...)
        /// </summary>
        string GetEquipVerb();

        /// <summary>
        /// Equips the item on the player
        /// </summary>
        void EquipItem();

        /// <summary>
        /// Removes the item from the player's inventory
        /// </summary>
        void RemoveItem();

        void PublishImage(IItemPicture picture);
    }
}
