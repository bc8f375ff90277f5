/*
 * Builds the sale screen's rows from the player's inventory for the current tab and keeps them in
 * step with the selling list. Putting items on or off sale rebuilds the rows. A sale first
 * re-equips a backup where needed, then re-raises ItemsSold, then rebuilds. Every tab ever loaded
 * is remembered, so the re-equip step also covers tabs other than the one shown. Closing clears
 * the selling list before destroying the screen, and OnDestroy drops the subscriptions made in
 * Awake.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Looting;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory.CustomEvents;
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Lull.Shop.Tabs;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    /// <summary>
    /// Handles the sale screen: lists the player's items of the selected tab, to be put on sale
    /// </summary>
    public class SalesHandler : MonoBehaviour
    {
        /// <summary>
        /// Raised after each sale, once sold equipment has been replaced, passing the selling
        /// list's arguments through.
        /// </summary>
        public event EventHandler<InventoryEventArgs> ItemsSold;

        [SerializeField, Tooltip("Items selected for selling")]
        private SellingItemList sellingItemList;
        [SerializeField, Tooltip("The player's items of the selected tab are listed here")]
        private RectTransform inventoryItemsContainer;
        [SerializeField]
        private SellItemRow itemRowPrefab;
        [SerializeField, Tooltip("The modal window where the item details will be displayed")]
        private ItemDetailModalDisplay detailsDisplay;
        [SerializeField]
        private LootMoneyScrapper sellPriceReducer;

        private ISaleTab currentTab;
        /// <summary>
        /// Every tab ever passed to LoadSaleTab; the set ignores repeats.
        /// </summary>
        private HashSet<ISaleTab> loadedTabs = new HashSet<ISaleTab>();
        /// <summary>
        /// Rows currently shown; RemakeRows destroys them and fills the list again.
        /// </summary>
        private List<SellItemRow> rows = new List<SellItemRow>();

        #region Modifiers
        public void LoadSaleTab(ISaleTab tab)
        {
            currentTab = tab;
            loadedTabs.Add(tab);
            RemakeRows();
        }

        /// <summary>
        /// Takes every item off sale and closes the sale screen
        /// </summary>
        public void Close()
        {
            sellingItemList.ClearAll();
            Destroy(gameObject);
        }
        #endregion

        #region Unity methods
        private void Awake()
        {
            sellingItemList.ItemsOnSale += SellingItemList_Changed;
            sellingItemList.ItemsTakenOffSale += SellingItemList_Changed;
            sellingItemList.ItemsSold += SellingItemList_ItemsSold;
        }

        private void OnDestroy()
        {
            sellingItemList.ItemsOnSale -= SellingItemList_Changed;
            sellingItemList.ItemsTakenOffSale -= SellingItemList_Changed;
            sellingItemList.ItemsSold -= SellingItemList_ItemsSold;
        }
        #endregion

        #region Event handlers
        private void SellingItemList_Changed(object sender, InventoryEventArgs e)
        {
            RemakeRows();
        }

        private void SellingItemList_ItemsSold(object sender, InventoryEventArgs e)
        {
            // Runs before the event and the rebuild, so both see the replacement already equipped.
            ReplaceSoldEquipped();
            ItemsSold?.Invoke(this, e);
            RemakeRows();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// For every loaded tab that asks for it, equips the first stash item if the equipped slot
        /// holds nothing sellable (empty or a natural weapon); a tab with an empty stash is left as
        /// it is.
        /// </summary>
        private void ReplaceSoldEquipped()
        {
            var inventory = PlayerLocator.GetPlayer().Inventory;
            foreach (var tab in loadedTabs.Where(t => t.ReplaceEquipped))
            {
                var backup = tab.GetStash(inventory).FirstOrDefault();
                if (!IsSellable(tab.GetEquippedItem(inventory)) && backup != null)
                {
                    backup.EquipItem();
                }
            }
        }

        private void RemakeRows()
        {
            foreach (var row in rows)
            {
                Destroy(row.gameObject);
            }
            rows.Clear();

            // With no tab loaded, the old rows are removed and none are added.
            if (currentTab == null)
            {
                return;
            }

            var inventory = PlayerLocator.GetPlayer().Inventory;
            var equipped = currentTab.GetEquippedItem(inventory);
            // Items already on sale leave the list, so they do not count in stash.Count below.
            var stash = currentTab.GetStash(inventory).Where(i => !sellingItemList.IsOnSale(i)).ToList();
            // The equipped item gets its own row only if it can be sold and is not on sale yet.
            bool keepsEquipped = IsSellable(equipped) && !sellingItemList.IsOnSale(equipped);

            if (keepsEquipped)
            {
                // The flag is true when at least one stash item is still off sale.
                AddRow(equipped, currentTab.MakeEquippedOnSaleHandler(sellingItemList, stash.Count > 0));
            }
            foreach (var item in stash)
            {
                // The last item left gets the tab's special handler. E.g. with the equipped item
                // already on sale and a stash of one, that one item gets the no-left handler; with
                // an equipped row plus one stash item, it gets the plain handler.
                var rightClickHandler = !keepsEquipped && stash.Count == 1
                    ? currentTab.MakeNoLeftOnSaleHandler(sellingItemList)
                    : new SellItemRowRightClickHandler(sellingItemList);
                AddRow(item, rightClickHandler);
            }
        }

        private void AddRow(IItemWrapper item, IItemRowRightClickHandler rightClickHandler)
        {
            var row = Instantiate(itemRowPrefab, inventoryItemsContainer);
            row.SetName(item.Item.DisplayName());
            item.PublishImage(row.Picture);
            // The row shows the scrap value of the item's price, not the price itself.
            row.SetPrice(sellPriceReducer.ScrapValue(item.Item.Price()));
            row.RegisterOnDisplay(item, new ModalDisplayItemRowSelectionHandler(detailsDisplay));
            row.RegisterRightClick(item, rightClickHandler);
            rows.Add(row);
        }

        /// <summary>
        /// An empty slot or a natural weapon can't be sold
        /// </summary>
        private bool IsSellable(IItemWrapper equipped)
        {
            // Non-weapon items count as sellable whenever the slot is not empty.
            return equipped != null && !(equipped.Item is IWeapon weapon && !weapon.IsReal);
        }
        #endregion

        #region Designer assistance
        private void OnValidate()
        {
        }
        #endregion
    }
}
