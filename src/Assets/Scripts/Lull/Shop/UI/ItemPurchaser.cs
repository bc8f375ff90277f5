using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.UI.Items;
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    /// <summary>
    /// Handles the purchase of a shop item: the player pays and equips it
    /// </summary>
    public class ItemPurchaser : MonoBehaviour
    {
        public void Purchase(IItemWrapper item, MoneyPouch moneyPouch, int price)
        {
            moneyPouch.ChangeMoney(-price);
            item.EquipItem();
        }

        private void OnValidate()
        {
        }
    }
}
