using Vellezo.Dorvevan.Inventory.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment
{
    /// <summary>
    /// A piece of equipment that can be carried, shown and sold.
    /// </summary>
    public interface IItem
    {
        string ItemId { get; }

        EquipmentType EqType { get; }

        string DisplayName();

        Sprite Icon();

        int Price();

        void PublishImage(IItemPicture picture, Sprite defaultIcon);
    }
}
