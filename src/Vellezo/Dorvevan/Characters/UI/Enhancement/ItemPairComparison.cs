/*
 * Shows two items' details side by side in a panel that LoadComparison opens and the close button
 * hides.
 */
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Inventory.UI.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    /// <summary>
    /// Comparison between two given items, side by side
    /// </summary>
    public class ItemPairComparison : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("View of the item to compare")]
        private ItemDetailsView comparingItem;

        [SerializeField]
        [Tooltip("View of the item it is compared to")]
        private ItemDetailsView comparedItem;

        [SerializeField]
        private Button btnClose;

        public void LoadComparison(IItemWrapper itemToCompare, IItemWrapper otherItem)
        {
            comparingItem.Display(itemToCompare.GetDetails());
            comparedItem.Display(otherItem.GetDetails());
            // Activation comes last, after both views are filled. If the panel starts inactive,
            // Unity runs Awake here on first activation, which registers the close listener.
            gameObject.SetActive(true);
        }

        private void Awake()
        {
            btnClose.onClick.AddListener(Close);
        }

        private void Close()
        {
            // Only hides the panel, and the views keep their details until the next
            // LoadComparison.
            gameObject.SetActive(false);
        }

        private void OnValidate()
        {
        }
    }
}
