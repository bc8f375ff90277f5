using Vellezo.Dorvevan.Equipment;

namespace Vellezo.Dorvevan.Inventory.UI.Items
{
    /// <summary>
    /// An item shown in an item list (shop, sale, loot), with the actions that can be done on it
    /// </summary>
    public interface IItemWrapper
    {
        IItem Item { get; }

        ItemInfoForDisplay GetDetails();

        /// <summary>
        /// Verb of the equip button for this item (wield, wear...)
        /// </summary>
        string GetEquipVerb();

        void EquipItem();

        void RemoveItem();

        void PublishImage(IItemPicture picture);
    }
}
