/*
 * Selection handler for shop rows: clicking a row shows its item in ShopItemDetailsView at the
 * inflated price and binds the view's buttons to that item.
 */
using Vellezo.Dorvevan.Inventory.UI.Items;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    public class ShopItemRowSelectionHandler : IItemRowSelectionHandler
    {
        private ShopItemDetailsView detailsView;
        private IPriceInflater inflater;

        public ShopItemRowSelectionHandler(ShopItemDetailsView detailsView, IPriceInflater inflater)
        {
            this.detailsView = detailsView;
            this.inflater = inflater;
        }

        public void RegisterSelection(IItemWrapper item, UnityEngine.UI.Button btn)
        {
            btn.onClick.AddListener(() =>
            {
                // Display runs first, so the view's stored price is already the inflated one when
                // EnableButtons checks the player's money.
                detailsView.Display(item.GetDetails(), inflater.InflatedPrice(item.Item.Price()));
                detailsView.EnableButtons(item);
            });
        }
    }
}
