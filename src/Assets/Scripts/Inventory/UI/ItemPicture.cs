/*
 * Unity component that shows an item's picture. It puts the icon sprite on an Image and the
 * crafting and material quality strings on two Text fields.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Inventory.UI
{
    public class ItemPicture : MonoBehaviour, IItemPicture
    {
        [SerializeField]
        [Tooltip("Image showing the item icon")]
        private Image imgIcon;

        [SerializeField]
        [Tooltip("Text showing the crafting quality")]
        private Text txtCraftingQuality;

        [SerializeField]
        [Tooltip("Text showing the material quality")]
        private Text txtMaterialQuality;

        /// <summary>
        /// All three fields must be assigned in the inspector, since each one is written on every
        /// call without a null check.
        /// </summary>
        public void PublishItem(Sprite icon, string craftingQuality, string materialQuality)
        {
            imgIcon.sprite = icon;
            txtCraftingQuality.text = craftingQuality;
            txtMaterialQuality.text = materialQuality;
        }

        private void OnValidate()
        {
        }
    }
}
