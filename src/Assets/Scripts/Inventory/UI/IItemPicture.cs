using UnityEngine;

namespace Vellezo.Dorvevan.Inventory.UI
{
    /// <summary>
    /// Picture of an item: its icon and its quality marks
    /// </summary>
    public interface IItemPicture
    {
        void PublishItem(Sprite icon, string craftingQuality, string materialQuality);
    }
}
