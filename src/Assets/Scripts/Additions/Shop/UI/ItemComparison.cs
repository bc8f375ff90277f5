/*
 * Shows a candidate item next to what the player currently has equipped in the same slot.
 * LoadComparison fills one ItemDetailsView with the candidate's details. It then builds a weapon
 * or armor info retriever for the equipped item, chosen by the candidate's equipment type, and
 * fills the other view with it. The close button destroys the whole comparison object.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Inventory.UI.InfoRetrievers;
using Vellezo.Dorvevan.Inventory.UI.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Lull.Shop.UI
{
    /// <summary>
    /// Comparison between an item and the equipped item of the corresponding type
    /// </summary>
    public class ItemComparison : MonoBehaviour
    {
        [SerializeField]
        private ItemDetailsView comparingItem;
        [SerializeField]
        private ItemDetailsView equippedItem;

        [SerializeField, Space(10f)]
        private WeaponDetailsLabelSet weaponLabelSet;
        [SerializeField]
        private ArmorDetailsLabelSet armorLabelSet;

        [SerializeField]
        private Button btnClose;


        #region Modifiers
        /// <summary>
        /// Loads the comparison between a given item and the equippd one
        /// </summary>
        /// <param name="itemToCompare">Item to compare</param>
        public void LoadComparison(IItemWrapper itemToCompare)
        {
            comparingItem.Display(itemToCompare.GetDetails());

            IItemDisplayInfoRetriever equipped = GetEquippedItem(itemToCompare.Item.EqType);
            equippedItem.Display(equipped.RetrieveInfo());
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Weapon reads the held weapon. Armor, Helmet and Greaves read the Armor, Helmet and
        /// Leggings slots respectively. Any other type leaves armor null and still builds an
        /// ArmorDisplayInfoRetriever from it.
        /// </summary>
        private IItemDisplayInfoRetriever GetEquippedItem(EquipmentType eqType)
        {
            var inventory = PlayerLocator.GetPlayer().Inventory;

            if (eqType == EquipmentType.Weapon)
            {
                return new WeaponDisplayInfoRetriever(inventory.Weapon.HeldWeapon, weaponLabelSet);
            }

            Armor armor = null;
            switch (eqType)
            {
                case EquipmentType.Armor:
					armor = inventory.Armor.WornItem;
                    break;
                case EquipmentType.Helmet:
					armor = inventory.Helmet.WornItem;
                    break;
                case EquipmentType.Greaves:
					armor = inventory.Leggings.WornItem;
                    break;
            }
            return new ArmorDisplayInfoRetriever(armor, armorLabelSet);
        }
        #endregion

        #region Unity methods
        private void Awake()
        {
            // Closing destroys the object rather than deactivating it, so each comparison is shown
            // on a freshly created instance.
            btnClose.onClick.AddListener(Close);
        }

        private void Close()
        {
            Destroy(gameObject);
        }
        #endregion


        #region Designer assistance
        private void OnValidate()
        {
            
        }
        #endregion
    }
}
