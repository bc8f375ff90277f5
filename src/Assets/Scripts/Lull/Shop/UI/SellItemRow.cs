/*
 * Shop row for selling lists that passes its serialized right-click button to a given handler,
 * which then decides what right-clicking the row does.
 */
using UnityEngine;
using Vellezo.Dorvevan.Inventory.UI.Items;
using UnityEngine.EventSystems;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    public class SellItemRow : ShopItemRow
    {
		[SerializeField] private Common.UI.RightClickButton rightClickButton;

        public void RegisterRightClick(IItemWrapper item, IItemRowRightClickHandler rightClickHandler)
        {
            rightClickHandler.RegisterRightClick(item, rightClickButton);
        }
    }
}
