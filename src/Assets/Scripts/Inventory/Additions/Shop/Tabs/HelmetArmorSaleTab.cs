/*
 * Armor sale tab for the helmet slot: it passes the inventory's Helmet slot to the base class
 * helpers, which wrap the worn helmet and its stash for sale.
 */
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.UI.Items;
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Lull.Shop.Tabs
{
    public class HelmetArmorSaleTab : ArmorSaleTab
    {

        public override IItemWrapper GetEquippedItem(CharInventory inventory)
        {
			return GetEquippedItem(inventory.Helmet);
        }

        public override IEnumerable<IItemWrapper> GetStash(CharInventory inventory)
        {
			return GetStash(inventory.Helmet);
        }

    }
}
