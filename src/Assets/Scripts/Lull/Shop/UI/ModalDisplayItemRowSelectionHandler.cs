/*
 * Wires a row's button to the shared modal display, adding one listener for each registration.
 */
using Vellezo.Dorvevan.Inventory.UI.Items;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    public class ModalDisplayItemRowSelectionHandler : IItemRowSelectionHandler
    {
        private ItemDetailModalDisplay detailsDisplay;

        public ModalDisplayItemRowSelectionHandler(ItemDetailModalDisplay detailsDisplay)
        {
            this.detailsDisplay = detailsDisplay;
        }

        public void RegisterSelection(IItemWrapper item, UnityEngine.UI.Button btn)
        {
            btn.onClick.AddListener(() =>
            {
                // Details are fetched when the button is clicked, not when the listener is
                // registered.
                detailsDisplay.Display(item.GetDetails());
            });
        }
    }
}
