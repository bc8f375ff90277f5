/*
 * Keeps a running total of the sell price of everything on sale and rewrites the total text after
 * every change.
 */
using Vellezo.Dorvevan.Combat.Looting;
using Vellezo.Dorvevan.Inventory.UI.Items;
using UnityEngine;


namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    public class TotalSalePrice : MonoBehaviour
    {
        [SerializeField] private UnityEngine.UI.Text totalText;
        [SerializeField] private LootMoneyScrapper sellPriceReducer;
        
        /// <summary>
        /// Add and remove both use ScrapValue of the item's Price, so removing an item subtracts
        /// what adding it added whenever ScrapValue returns the same result for the same price.
        /// </summary>
        private int total;

        public int Total { 
            get {
                return total; 
            }
            private set {
                total = value;
            }
        }

        public void AddItem(IItemWrapper item)
        {
            Total += sellPriceReducer.ScrapValue(item.Item.Price());
            RefreshText();
        }

        public void RemoveItem(IItemWrapper item)
        {
            Total -= sellPriceReducer.ScrapValue(item.Item.Price());
            RefreshText();
        }

        public void ResetTotal()
        {
            Total = 0;
            RefreshText();
        }

        private void Awake()
        {
            // Starts at zero, with the text already showing 0.
            ResetTotal();
        }

        private void RefreshText()
        {
            totalText.text = Total.ToString();
        }

        private void OnValidate()
        {
        }
    }
}
