/*
 * Connects each loot list row to the shared details view. Clicking a row's button shows that row's
 * wrapper, checked against the tracker given at construction.
 */
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Inventory.UI.Items;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.Looting.Display.UI
{
    public class LootItemRowSelectionHandler : IItemRowSelectionHandler
    {
        private LootItemDetailsView detailsView;
        private LootEquipmentTracker lootEqTracker;

        public LootItemRowSelectionHandler(LootItemDetailsView detailsView, LootEquipmentTracker lootEqTracker)
        {
            this.detailsView = detailsView;
            this.lootEqTracker = lootEqTracker;
        }

        public void RegisterSelection(IItemWrapper item, Button btn)
        {
            // Adds a listener without removing existing ones, so each row button should be
            // registered only once.
            btn.onClick.AddListener(() =>
            {
                this.detailsView.DisplayItem(item, this.lootEqTracker);
            });
        }
    }
}
