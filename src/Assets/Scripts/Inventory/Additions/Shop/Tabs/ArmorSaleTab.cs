/*
 * Shared sale-tab logic for armor slots. Subclasses pick the ArmorSlot, and this class wraps the
 * worn piece and each stashed piece in an ArmorWrapper whose details writer uses the serialized
 * labels. Selling worn armor goes through the equipped-item confirm whatever hasBackup says.
 * Selling the last piece left uses a plain sell handler with no confirm.
 */
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.Slots;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Lull.Shop.UI;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Shop.Tabs
{
    public abstract class ArmorSaleTab : SaleTab
    {
        [SerializeField, Space(10f)]
        private ArmorDetailsLabelSet labels;

        public override IItemRowRightClickHandler MakeEquippedOnSaleHandler(SellingItemList sellingItemList, bool hasBackup)
        {
            // hasBackup is not consulted, so armor tabs always use the base
            // equippedOnSaleConfirmData.
            return new SellEquippedRowRightClickHandler(modalConfirmFactory, equippedOnSaleConfirmData, sellingItemList);
        }

        public override IItemRowRightClickHandler MakeNoLeftOnSaleHandler(SellingItemList sellingItemList)
        {
            return new SellItemRowRightClickHandler(sellingItemList);
        }

        protected IItemWrapper GetEquippedItem(ArmorSlot slot)
        {
            // Returns null when nothing is worn in the slot.
            return MakeWrapper(slot.WornItem);
        }

        protected IEnumerable<IItemWrapper> GetStash(ArmorSlot slot)
        {
			List<IItemWrapper> wrappers = new List<IItemWrapper>();
            foreach(var armor in slot.Stash.GetItems())
            {
				wrappers.Add(MakeWrapper(armor));
            }
			return wrappers;
        }

		/// <summary>
		/// Null goes in, null comes out, so an empty worn slot or a null stash entry becomes a null
		/// wrapper.
		/// </summary>
		private IItemWrapper MakeWrapper(Armor armor)
        {
            if (armor == null)
            {
				return null;
            }
			return new ArmorWrapper(armor, new ArmorDetailsWriter(armor, labels));
        }

        #region Designer assistance
        protected override void OnValidate()
        {
			base.OnValidate();
        }
        #endregion
    }
}
