/*
 * Item row that also shows a price as plain integer text; SetPrice writes whatever value it is
 * given, such as the scrapped price from SellingItemList.
 */
using UnityEngine;
using Vellezo.Dorvevan.Inventory.UI;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    public class ShopItemRow : ItemRow
    {
        [SerializeField] private UnityEngine.UI.Text txtPrice;

        public void SetPrice(int price)
        {
            txtPrice.text = price.ToString();
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
