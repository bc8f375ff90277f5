/*
 * Keeps the list of inventory items the player has chosen to sell, shows it as one instantiated
 * row per item, and keeps TotalSalePrice in step on every add, removal, clear and sale. Every
 * change raises one of the three events with the affected wrappers, then refreshes the confirm and
 * cancel buttons and the container's appearance. Rows created here carry an unsell right-click
 * handler pointing back at this list, so right-clicking a row calls RemoveItemFromSale. Confirming
 * removes each item from its source and pays the player the accumulated total.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Looting;
using Vellezo.Dorvevan.Utils;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Inventory.CustomEvents;
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Common.UI;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    public class SellingItemList : MonoBehaviour
    {
        public event EventHandler<InventoryEventArgs> ItemsOnSale;
        public event EventHandler<InventoryEventArgs> ItemsSold;
        public event EventHandler<InventoryEventArgs> ItemsTakenOffSale;

        [SerializeField][Tooltip("The modal window where the item details will be displayed")]
        private ItemDetailModalDisplay detailsDisplay;

        [SerializeField][Tooltip("Items selected for selling will be contained here")]
        private EmptyMutableContainer onSaleItemsContainer;
        [SerializeField] [Tooltip("The component responsible for tracking the total sale price")]
        private TotalSalePrice totalSalePrice;
        [SerializeField] private LootMoneyScrapper sellPriceReducer;

        [SerializeField] private SellItemRow itemRowPrefab;

        [SerializeField] private UnityEngine.UI.Button btnConfirm;
        [SerializeField] private UnityEngine.UI.Button btnCancel;

        /// <summary>
        /// Items currently on sale, in the order added; itemRows is rebuilt from this list, so the
        /// rows follow the same order.
        /// </summary>
        private List<IItemWrapper> items;
        private List<SellItemRow> itemRows;

        public bool HasItemsOnSale { get { return items.Count > 0; } }

        public void PutItemOnSale(IItemWrapper item)
        {
            // The row is built before the duplicate check, so a duplicate costs a throwaway row
            // that is destroyed below. Duplicates are found by comparing the wrapped Item with ==,
            // not the wrapper, so two wrappers around the same Item count as one.
            var newRow = CreateRow(item);

            // search if we already have the item
            if (items.Exists(i => i.Item == item.Item))
            {
                Debug.LogError("Error: duplicate item on sale: " + item.Item.DisplayName());
                Destroy(newRow.gameObject);
                return;
            }

            items.Add(item);
            // Like the row's displayed price, the total grows by ScrapValue of the item's Price,
            // not by the base Price.
            totalSalePrice.AddItem(item);

            itemRows.Add(newRow);

            ItemsOnSale?.Invoke(this, new InventoryEventArgs(new IItemWrapper[] { item }));
            UpdateSellPanelState();
        }

        public void RemoveItemFromSale(IItemWrapper item)
        {
            // search the item
            var itemPos = items.FindIndex(i => i.Item == item.Item);

            // Precondition: the item is on sale, because the FindIndex result goes straight to
            // RemoveAt.
            items.RemoveAt(itemPos);
            totalSalePrice.RemoveItem(item);

            // Every row is destroyed and rebuilt instead of just the removed one, which keeps
            // itemRows aligned with items.
            RemakeRows();

            ItemsTakenOffSale?.Invoke(this, new InventoryEventArgs(new IItemWrapper[] { item }));
            UpdateSellPanelState();
        }

        public bool IsOnSale(IItemWrapper item)
        {
            return items.Exists(i => i.Item == item.Item);
        }

        public void ClearAll()
        {
            // The items are copied before Clear so that the event can still report which ones were
            // taken off sale.
            var removedItems = new List<IItemWrapper>();
            removedItems.AddRange(items);

            items.Clear();
            totalSalePrice.ResetTotal();
            RemakeRows();
            
            ItemsTakenOffSale?.Invoke(this, new InventoryEventArgs(removedItems));
            UpdateSellPanelState();
        }

        void Awake()
        {
            // Both lists must exist before UpdateSellPanelState runs, since HasItemsOnSale reads
            // items.Count.
            items = new List<IItemWrapper>();
            itemRows = new List<SellItemRow>();
            UpdateSellPanelState();

            // Cancel takes everything off sale; confirm sells everything.
            btnCancel.onClick.AddListener(ClearAll);
            btnConfirm.onClick.AddListener(SellAll);
        }

        /// <summary>
        /// Each wrapper's RemoveItem is called before the list is cleared. The rows are then
        /// rebuilt from the now empty list, which destroys all of them.
        /// </summary>
        private void SellAll()
        {
            var soldItems = new List<IItemWrapper>();

            foreach (var item in items)
            {
                soldItems.Add(item);
                item.RemoveItem();
            }
            items.Clear();
            RemakeRows();

            // Total is paid out before ResetTotal; swapping these two lines would pay zero.
            PlayerLocator.GetPlayer().Money.ChangeMoney(totalSalePrice.Total);
            totalSalePrice.ResetTotal();

            ItemsSold?.Invoke(this, new InventoryEventArgs(soldItems));
            UpdateSellPanelState();
        }

        /// <summary>
        /// Destroys every existing row, then creates one fresh row per item in the current list.
        /// </summary>
        private void RemakeRows()
        {
            foreach (var row in itemRows)
            {
                Destroy(row.gameObject);
            }
            itemRows.Clear();

            foreach (var item in items)
            {
                itemRows.Add(CreateRow(item));
            }
        }

        /// <summary>
        /// Each row gets its own handlers: clicking it opens the item in the detail modal, and
        /// right-clicking it calls RemoveItemFromSale on this list.
        /// </summary>
        private SellItemRow CreateRow(IItemWrapper item)
        {
            var selectionHandler = new ModalDisplayItemRowSelectionHandler(detailsDisplay);
            var rightClickHandler = new UnsellItemRowRightClickHandler(this);

            SellItemRow newRow = Instantiate(itemRowPrefab, transform);
            newRow.SetName(item.Item.DisplayName());
            item.PublishImage(newRow.Picture);
            // The row shows the scrapped sell price rather than the item's base Price.
            newRow.SetPrice(sellPriceReducer.ScrapValue(item.Item.Price()));
            
            newRow.RegisterOnDisplay(item, selectionHandler);
            newRow.RegisterRightClick(item, rightClickHandler);

            return newRow;
        }

        /// <summary>
        /// With at least one item, both buttons are enabled and SetAppearance gets false; an empty
        /// list disables both buttons and passes true.
        /// </summary>
        private void UpdateSellPanelState()
        {
            if (HasItemsOnSale)
            {
                btnConfirm.interactable = true;
                btnCancel.interactable = true;
                onSaleItemsContainer.SetAppearance(false);
            }
            else
            {
                btnConfirm.interactable = false;
                btnCancel.interactable = false;
                onSaleItemsContainer.SetAppearance(true);
            }
        }

        private void OnValidate()
        {
        }
    }
}
