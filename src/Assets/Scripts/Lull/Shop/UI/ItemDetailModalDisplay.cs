/*
 * Modal panel for item details: Display activates the panel and then fills the details view, and
 * the close button hides it again.
 */
using Vellezo.Dorvevan.Inventory.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    public class ItemDetailModalDisplay : MonoBehaviour
    {
        [SerializeField]
        private ItemDetailsView detailsView;
        [SerializeField]
        private Button btnClose;

        public void Display(ItemInfoForDisplay info)
        {
            gameObject.SetActive(true);
            detailsView.Display(info);
        }

        private void Awake()
        {
            // If the panel starts inactive, this runs on its first Display call.
            btnClose.onClick.AddListener(Close);
        }

        private void Close()
        {
            gameObject.SetActive(false);
        }

        private void OnValidate()
        {
        }
    }
}
