using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Inventory.UI.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    /// <summary>
    /// Row of an item list: the item name and picture, selectable to display the item
    /// </summary>
    public class ItemRow : MonoBehaviour
    {
        [SerializeField] private Text txtName;
        [SerializeField] private ItemPicture picture;
        [SerializeField, Tooltip("Button selecting the row")] private Button btnSelect;

        public IItemPicture Picture => picture;

        public void SetName(string itemName)
        {
            txtName.text = itemName;
        }

        public void RegisterOnDisplay(IItemWrapper item, IItemRowSelectionHandler rowSelectionHandler)
        {
            rowSelectionHandler.RegisterSelection(item, btnSelect);
        }

        protected virtual void OnValidate()
        {
        }
    }
}
