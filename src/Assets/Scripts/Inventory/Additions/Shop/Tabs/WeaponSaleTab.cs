/*
 * Sale tab for the weapon slot. It wraps the held weapon and each stashed weapon in a
 * WeaponWrapper whose details writer uses the serialized labels, and it reports ReplaceEquipped as
 * true. Selling the held weapon shows the no-backup confirm when hasBackup is false and the
 * general equipped-item confirm otherwise. Selling the last weapon left is handled as the
 * no-backup case.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Trackers;
using Vellezo.Dorvevan.Common.Confirms;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Lull.Shop.UI;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Shop.Tabs
{

    /// <summary>
    /// Specific sale tab for weapons
    /// </summary>
    public class WeaponSaleTab : SaleTab
	{
		[SerializeField, Tooltip("Configuration data for the confirm to show when selling the equipped weapon and there's no backup weapon")]
		private ConfirmData noBackupOnSaleConfirmData;
		[SerializeField, Space(10f)]
		private WeaponDetailsLabelSet labels;

        public override bool ReplaceEquipped => true;

        #region Methods
        public override IItemWrapper GetEquippedItem(CharInventory inventory)
        {
			// The held weapon is wrapped without a null check, unlike the armor tabs.
			return MakeWrapper(inventory.Weapon.HeldWeapon);
        }

		public override IEnumerable<IItemWrapper> GetStash(CharInventory inventory)
        {
			List<IItemWrapper> wrappers = new List<IItemWrapper>();
            foreach(var weapon in inventory.Weapon.Stash.GetItems())
            {
				wrappers.Add(MakeWrapper(weapon));
            }
			return wrappers;
        }


        public override IItemRowRightClickHandler MakeEquippedOnSaleHandler(SellingItemList sellingItemList, bool hasBackup)
        {
            // For example, with no stashed weapon to fall back on, hasBackup is false and the
            // no-backup confirm data is chosen.
            if (!hasBackup)
            {
				return new SellEquippedRowRightClickHandler(modalConfirmFactory, noBackupOnSaleConfirmData, sellingItemList);
            }
			return new SellEquippedRowRightClickHandler(modalConfirmFactory, equippedOnSaleConfirmData, sellingItemList);
        }

        public override IItemRowRightClickHandler MakeNoLeftOnSaleHandler(SellingItemList sellingItemList)
        {
            // Reuses the equipped handler with hasBackup false, so the last weapon gets the
            // no-backup confirm instead of the plain sale that armor tabs use.
            return MakeEquippedOnSaleHandler(sellingItemList, false);
        }

        private IItemWrapper MakeWrapper(IWeapon weapon)
        {
			return new WeaponWrapper(weapon, new WeaponDetailsWriter(weapon, labels));
        }

        #endregion

        #region Designer assistance

        protected override void OnValidate()
        {
            base.OnValidate();
        }

        #endregion
    }
}
