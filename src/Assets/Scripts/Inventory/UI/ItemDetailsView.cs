/*
 * Unity component that writes an ItemInfoForDisplay's details into its Text field, replacing what
 * was shown before.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Inventory.UI
{
    public class ItemDetailsView : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Text where the item details are written")]
        private Text txtDetails;

        public void Display(ItemInfoForDisplay info)
        {
            txtDetails.text = info.Details;
        }

        private void OnValidate()
        {
        }
    }
}
