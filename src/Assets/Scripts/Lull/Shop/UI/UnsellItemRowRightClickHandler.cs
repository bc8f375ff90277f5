/*
 * Right-click handler for rows of items already on sale: it binds the button to take that item
 * back off sale in the given SellingItemList.
 */
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Common.UI;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    public class UnsellItemRowRightClickHandler : IItemRowRightClickHandler
    {
        private SellingItemList sellingItemList;

        public UnsellItemRowRightClickHandler(SellingItemList sellingItemList)
        {
            this.sellingItemList = sellingItemList;
        }

        public void RegisterRightClick(IItemWrapper item, RightClickButton btn)
        {
            btn.SetRightClickAction(() =>
            {
                sellingItemList.RemoveItemFromSale(item);
            });
        }
    }
}
