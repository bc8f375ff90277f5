using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Lull.Shop.UI;
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Lull.Shop.Tabs
{
    /// <summary>
    /// Tab of the sale screen, showing the player's items of one kind
    /// </summary>
    public interface ISaleTab
    {
        /// <summary>
        /// Whether the equipped item is replaced from the stash when sold
        /// </summary>
        bool ReplaceEquipped { get; }

        IItemWrapper GetEquippedItem(CharInventory inventory);

        IEnumerable<IItemWrapper> GetStash(CharInventory inventory);

        IItemRowRightClickHandler MakeEquippedOnSaleHandler(SellingItemList sellingItemList, bool hasBackup);

        IItemRowRightClickHandler MakeNoLeftOnSaleHandler(SellingItemList sellingItemList);
    }
}
