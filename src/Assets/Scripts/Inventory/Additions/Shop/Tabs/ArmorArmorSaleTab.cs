/*
 * Armor sale tab for the body-armor slot: it passes the inventory's Armor slot to the base class
 * helpers, which wrap the worn piece and its stash for sale.
 */
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.UI.Items;
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Lull.Shop.Tabs
{
    public class ArmorArmorSaleTab : ArmorSaleTab
    {

        public override IItemWrapper GetEquippedItem(CharInventory inventory)
        {
			return GetEquippedItem(inventory.Armor);
        }

        public override IEnumerable<IItemWrapper> GetStash(CharInventory inventory)
        {
			return GetStash(inventory.Armor);
        }

    }
}
