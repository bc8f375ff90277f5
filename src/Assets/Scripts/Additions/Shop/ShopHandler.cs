/*
 * Keeps the shop's item pool and its on-screen rows in step. A search spends one turn, has the
 * ShopGenerator passed to InitShop fill the pool, and then republishes. Purchases from the details
 * view take items out of the pool, and sales made through a SalesHandler add them to it; each
 * change is followed by a republish that rebuilds every row, with prices inflated by the player's
 * Charisma, and raises ShopRepublished. When the TurnRunner reports a consumed turn, the trade
 * closes: the after-trade check runs, then the details view, pool and rows are cleared.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Trackers;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Inventory.CustomEvents;
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Lull.Shop.UI;
using Vellezo.Dorvevan.Lull.Turns;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Shop {

	/// <summary>
	/// Handles the main Shop handling
	/// </summary>
    public class ShopHandler : MonoBehaviour
    {
		[SerializeField]
		private PriceInflater priceInflater;
		[SerializeField, Tooltip("Detail viewer for shop items")]
		private ShopItemDetailsView detailsView;
		[SerializeField]
		private ShopItemRow itemRowPrefab;
		[SerializeField]
		private RectTransform shopItemsContainer;
		[SerializeField, Tooltip("The sale screen will have this parent when created")]
		private RectTransform saleScreenContainer;
		[SerializeField, Space(10f)]
		private SalesHandler salesHandlerPrefab;
		[SerializeField, Space(10f)]
		private AfterTradeValidator afterTradeValidator;
		[SerializeField, Space(10f)]
		private TurnRunner turnRunner;

		/// <summary>
		/// Stays null until InitShop is called, and RequestGenerateShop relies on it being set by
		/// then.
		/// </summary>
		private ShopGenerator shopGenerator;
		/// <summary>
		/// Created in Awake; RemoveItem, AddItem and CloseCurrentTrade assume Awake has already
		/// run.
		/// </summary>
		private ICollection<IItemWrapper> shopItems;
		private ICollection<ItemRow> rows;

		/// <summary>
		/// Before Awake creates the pool, the null-conditional makes Count null, and null &gt; 0 is
		/// false, so this reports no items instead of throwing.
		/// </summary>
		public bool HasItems => shopItems?.Count > 0;

		#region events
		/// <summary>
		/// Raised at the end of each PublishShop with null event args, after all rows are rebuilt.
		/// </summary>
		public event EventHandler ShopRepublished;
		#endregion

		#region Init methods
		/// <summary>
		/// Initializes the shop
		/// </summary>
		/// <param name="shopGenerator">Shop generator</param>
		public void InitShop(ShopGenerator shopGenerator)
        {
			this.shopGenerator = shopGenerator;
        }
		#endregion

		#region Container methods
		/// <summary>
		/// Removes an item from the pool in the generated shop
		/// </summary>
		/// <param name="itemToRemove">Item to remove</param>
		/// <returns>Whether the item was succesfully removed</returns>
		public bool RemoveItem(IItemWrapper itemToRemove)
        {
            // An item that is not in the pool returns false and leaves the pool untouched.
            if (shopItems.Contains(itemToRemove))
            {
				return shopItems.Remove(itemToRemove);
            }
			return false;
        }

		/// <summary>
		/// Adds an item to the pool in the generated shop
		/// </summary>
		/// <param name="itemToAdd">Item to add</param>
		public void AddItem(IItemWrapper itemToAdd)
        {
			// Only changes the pool; the rows on screen stay as they are until the next
			// PublishShop.
			shopItems.Add(itemToAdd);
        }

		/// <summary>
		/// Generates the shop
		/// </summary>
		public void RequestGenerateShop()
        {
			GenerateShop();
        }

		/// <summary>
		/// Opens a Sale Tab
		/// </summary>
		public void GoToSell()
        {
			// Each call creates a new sale screen under saleScreenContainer and listens for its
			// ItemsSold, so items sold there are added to this shop's pool.
			var sales = Instantiate(salesHandlerPrefab, saleScreenContainer);
			sales.ItemsSold += SalesHandler_ItemsSold;
        }

		/// <summary>
		/// Closes the current trading activity, triggering events and resetting the shop
		/// </summary>
		public void CloseCurrentTrade()
        {
			// The after-trade check runs before anything is cleared; the rows are then destroyed,
			// not hidden.
			afterTradeValidator.AfterShop(PlayerLocator.GetPlayer(), TranslationLocator.Translator);
			detailsView.Reset();
			shopItems.Clear();
			ClearRows();
		}
        #endregion

        #region Unity methods
        private void Awake()
        {
            shopItems = new List<IItemWrapper>();
			rows = new List<ItemRow>();
			detailsView.Purchase += DetailsView_Purchase;
			turnRunner.TurnConsumed += TurnRunner_TurnConsumed;
        }

        private void OnDestroy()
        {
            turnRunner.TurnConsumed -= TurnRunner_TurnConsumed;
        }
        #endregion

        #region Event handlers
        private void TurnRunner_TurnConsumed(object sender, EventArgs e)
        {
			CloseCurrentTrade();
        }

        private void SalesHandler_ItemsSold(object sender, InventoryEventArgs e)
        {
			foreach(var item in e.AffectedItems)
            {
				// Sold items are appended, so the shop grows by however many items the sale
				// reported before the republish.
				shopItems.Add(item);
            }
			PublishShop();
        }

        private void DetailsView_Purchase(object sender, InventoryEventArgs e)
        {
            foreach(var item in e.AffectedItems)
            {
				// List.Remove drops the first matching entry and returns false for an item that
				// isn't present, which is ignored here.
				shopItems.Remove(item);
            }
			// The details view is reset before the republish, so it no longer shows the item that
			// was just bought.
			detailsView.Reset();
			PublishShop();
        }
        #endregion

        #region Private methods
        private void ClearRows()
        {
            foreach(var row in rows)
            {
				// Unity's Destroy takes effect at the end of the frame, but rows.Clear drops the
				// references immediately, so the next rebuild starts from an empty list.
				Destroy(row.gameObject);
            }
			rows.Clear();
        }

        private void PublishShop()
        {
			ClearRows();
			// The coefficient is reset from the player's current Charisma on every publish, so the
			// prices shown follow any change to that attribute.
			priceInflater.SetGrowthCoefficient(PlayerLocator.GetPlayer().Attributes.Charisma);
			// One selection handler is shared by all rows built in this pass.
			var handler = new ShopItemRowSelectionHandler(detailsView, priceInflater);
            foreach(var item in shopItems)
            {
				var shopItemRow = Instantiate(itemRowPrefab, shopItemsContainer);
				shopItemRow.SetName(item.Item.DisplayName());
				item.PublishImage(shopItemRow.Picture);
				// The row shows the price returned by InflatedPrice for the item's base price, not
				// the base price itself.
				shopItemRow.SetPrice(priceInflater.InflatedPrice(item.Item.Price()));
				shopItemRow.RegisterOnDisplay(item, handler);
				rows.Add(shopItemRow);
            }

			ShopRepublished?.Invoke(this, null);
        }

		private void GenerateShop()
        {
			// The turn is spent before the pool is filled. If spending it raises TurnConsumed, the
			// resulting clear happens before the new items arrive, not after.
			turnRunner.SpendTurns(1);
			shopGenerator.GenerateShop(shopItems);
			PublishShop();
			detailsView.Reset();
			PlayerLocator.GetPlayer().ActivityTracker.NoExcerciseActivity(ActivityType.NonExercise);
		}
        #endregion

        #region Designer assistance
        private void OnValidate()
        {
            
        }

        #endregion
    }
}
