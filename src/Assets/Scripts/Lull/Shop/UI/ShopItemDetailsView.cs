/*
 * Detail panel for a shop item being bought. Display shows the item's info and price, then
 * EnableButtons reveals the button group and rebinds Compare and Buy to that item. Buy is enabled
 * only when the player's money covers the stored price; clicking it runs the purchaser and raises
 * Purchase with the item. Display must come before EnableButtons for each item, because both the
 * affordability check and the purchase read the itemPrice field that Display sets.
 */
using UnityEngine;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Utils;
using System;
using Vellezo.Dorvevan.Inventory.CustomEvents;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    public class ShopItemDetailsView : MonoBehaviour
    {
        public event EventHandler<InventoryEventArgs> Purchase;

        [SerializeField]
        private UnityEngine.UI.Button btnCompare;
        [SerializeField]
        private UnityEngine.UI.Button btnBuy;
        [SerializeField]
        private ItemDetailsView detailsView;
        [SerializeField]
        private UnityEngine.UI.Text txtPrice;
        [SerializeField] [Tooltip("CanvasGroup of the container for the buttons of this view")]
        private CanvasGroup canvasGroup;

        [Space(10)]
        [SerializeField] [Tooltip("Object responsible for showing the comparison between a shop item and an equipped item")]
        private ItemComparison comparisonPrefab;
        [SerializeField] [Tooltip("Object responsible for handling the item purchase")]
        private ItemPurchaser purchaser;
        [SerializeField] [Tooltip("When a sub window of this one is generated (for instance an equip confirm for a buy action), assign it to this parent")]
        private RectTransform subWindowsParent;
        /// <summary>
        /// Price of the item last passed to Display; the Buy lambda reads this field when it is
        /// clicked, not a value taken at binding time.
        /// </summary>
        private int itemPrice;

        public void HideDetails()
        {
            CanvasGroupManipulator.Hide(canvasGroup);
        }

        public void Reset()
        {
            // Replaces the shown details with a fresh ItemInfoForDisplay, then hides the buttons.
            detailsView.Display(new ItemInfoForDisplay(string.Empty));
            HideDetails();
        }

        public void EnableButtons(IItemWrapper currentItem)
        {
            CanvasGroupManipulator.Show(canvasGroup);

            // Listeners are removed first, so selecting several items in turn doesn't stack
            // handlers bound to earlier items.
            btnCompare.onClick.RemoveAllListeners();
            btnCompare.onClick.AddListener(() =>
            {
                // Each click spawns a new comparison window under subWindowsParent.
                var comparisonInstance = Instantiate(comparisonPrefab, subWindowsParent);
                comparisonInstance.LoadComparison(currentItem);
            });

            btnBuy.onClick.RemoveAllListeners();
            var moneyPouch = PlayerLocator.GetPlayer().Money;
            // Affordability is checked once, when the buttons are enabled: with Wealth 100 and
            // itemPrice 120 Buy stays disabled; with Wealth 120 it is enabled.
            if (moneyPouch.Wealth >= itemPrice)
            {
                btnBuy.interactable = true;
                btnBuy.onClick.AddListener(() =>
                {
                    purchaser.Purchase(currentItem, moneyPouch, itemPrice);
                    Purchase?.Invoke(this, new InventoryEventArgs(new IItemWrapper[] { currentItem }));
                });
            }
            else
            {
                btnBuy.interactable = false;
            }
        }

        public void Display(ItemInfoForDisplay displayInfo, int price)
        {
            detailsView.Display(displayInfo);
            itemPrice = price;
            txtPrice.text = itemPrice.ToString();
        }

        void Awake()
        {
            HideDetails();
        }

        private void OnValidate()
        {
        }
    }
}
