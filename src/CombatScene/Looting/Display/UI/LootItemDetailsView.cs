/*
 * Shows one loot item's details in a panel and lets the player compare it against equipped gear or
 * equip it through a LootEquipmentTracker. DisplayItem shows the panel and rebinds both buttons to
 * the given item. Reset blanks the details and hides the panel. OnRestoreEquipment re-enables the
 * buttons without rebinding them, so they still act on the item from the last DisplayItem call.
 */
using Vellezo.Dorvevan.Lull.Shop.UI;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.Looting.Display.UI
{
    public class LootItemDetailsView : MonoBehaviour
    {
        [Header("Details view")]
        [SerializeField]
        private ItemDetailsView detailsView;

        [SerializeField]
        [Tooltip("Text showing that the loot item is currently equipped")]
        private Text txtEquipped;

        [Header("Comparison"), Space(10.0f)]
        [SerializeField]
        [Tooltip("Subwindows will be instantiated with this as parent")]
        private RectTransform subWindowsParent;

        [SerializeField]
        private ItemComparison comparisonPrefab;

        [Header("Visibility"), Space(10.0f)]
        [SerializeField]
        [Tooltip("CanvasGroup of this view")]
        private CanvasGroup canvasGroup;

        [Header("Buttons"), Space(10.0f)]
        [SerializeField]
        [Tooltip("Opens the comparison with the equipped item of the same type")]
        private Button btnCompare;

        [SerializeField]
        [Tooltip("Wears/Wields the item in the appropriate slot")]
        private Button btnWear;

        [SerializeField]
        [Tooltip("Text of button Wear")]
        private Text txtWear;

        /// <summary>
        /// Clears the panel by showing details built from an empty string, then hides it.
        /// </summary>
        public void Reset()
        {
            this.detailsView.Display(new ItemInfoForDisplay(string.Empty));

            CanvasGroupManipulator.Hide(this.canvasGroup);
        }

        public void OnRestoreEquipment()
        {
            EnableButtons(true);
        }

        public void DisplayItem(IItemWrapper currentItem, LootEquipmentTracker lootEqTracker)
        {
            CanvasGroupManipulator.Show(this.canvasGroup);

            this.detailsView.Display(currentItem.GetDetails());

            // the buttons are bound even to an item in use, for an undo enables them again
            this.EnableButtons(!lootEqTracker.IsAlreadyInUse(currentItem));

            // compare onclick
            this.btnCompare.onClick.RemoveAllListeners();
            // Clearing listeners first keeps one handler per button; without that, one click would
            // act on every item shown before.
            this.btnCompare.onClick.AddListener(() =>
            {
                // Each click creates another comparison window under subWindowsParent; this class
                // never destroys them.
                var comparison = Instantiate(this.comparisonPrefab, this.subWindowsParent);
                comparison.LoadComparison(currentItem);
            });

            // wear onclick
            this.btnWear.onClick.RemoveAllListeners();
            this.txtWear.text = currentItem.GetEquipVerb();
            this.btnWear.onClick.AddListener(() =>
            {
                // Buttons lock before equipping and stay locked until OnRestoreEquipment.
                this.EnableButtons(false);
                lootEqTracker.EquipLootItem(currentItem);
            });
        }

        private void EnableButtons(bool enable)
        {
            this.btnCompare.interactable = enable;
            this.btnWear.interactable = enable;

            // The equipped label is visible exactly when the buttons are disabled.
            this.txtEquipped.gameObject.SetActive(!enable);
        }

        private void OnValidate()
        {
        }
    }
}
