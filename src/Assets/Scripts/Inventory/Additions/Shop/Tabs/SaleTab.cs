/*
 * Base for the sale tabs, each driven by a Toggle on the same object. When the toggle turns on, or
 * is already on at Start, the tab passes itself to the SalesHandler. The handler then queries the
 * tab through the abstract members for the equipped item, the stash, and the right-click handlers
 * used for selling. ReplaceEquipped defaults to false and is overridden by tabs that replace the
 * equipped item.
 */
using Vellezo.Dorvevan.Common.Confirms;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Lull.Shop.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Lull.Shop.Tabs
{
	/// <summary>
	/// Sale tab.
	/// This class supposes the player can only equip one item of this equipments or slot type
	/// </summary>
	[RequireComponent(typeof(Toggle))]
	public abstract class SaleTab : MonoBehaviour, ISaleTab
	{
		[SerializeField]
		private SalesHandler salesHandler;

		[Header("Modal confirm")]
		[SerializeField, Space(10f)]
		protected ModalConfirmFactory modalConfirmFactory;
		[SerializeField, Tooltip("Configuration of the confirm to show when selling the equipped item")]
		protected ConfirmData equippedOnSaleConfirmData;

		private Toggle tabToggle;

		public virtual bool ReplaceEquipped => false;

        #region Abstract methods

        public abstract IItemWrapper GetEquippedItem(CharInventory inventory);

		public abstract IEnumerable<IItemWrapper> GetStash(CharInventory inventory);

		public abstract IItemRowRightClickHandler MakeEquippedOnSaleHandler(SellingItemList sellingItemList, bool hasBackup);

		public abstract IItemRowRightClickHandler MakeNoLeftOnSaleHandler(SellingItemList sellingItemList);
		#endregion

		#region Unity methods
		private void Awake()
        {
			tabToggle = GetComponent<Toggle>();
			// The off transition is ignored, so when tabs in a group switch, only the newly
			// selected tab loads.
			tabToggle.onValueChanged.AddListener((bool on) => {
				if (on)
					Selected();
				});
        }

        /// <summary>
        /// A toggle that starts out on from the scene raises no onValueChanged, so Start loads that
        /// tab explicitly.
        /// </summary>
        private void Start()
        {
			if (tabToggle.isOn)
				Selected();
        }
        #endregion

        #region Modifiers
        public void Selected()
        {
			Debug.Log("Sale tab clicked");
			salesHandler.LoadSaleTab(this);
        }
        #endregion

        #region Designer assistance

        protected virtual void OnValidate()
        {
            
        }

        #endregion

    }
}
