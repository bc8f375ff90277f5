/*
 * One selectable armor option. Awake makes an armor from the serialized data to fill in the
 * picture, name and cost. Init, called later by the container, stores the shared enhancement and
 * wires the toggle and the compare button. Turning the toggle on selects this armor, and Compare
 * loads this armor beside the one currently selected. Refresh only touches toggles that are off,
 * making them interactable while the enhancement reports this armor selectable.
 */
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    public class ArmorEnhancementUI : MonoBehaviour, IEnhancementUI
    {
        #region Screen element
        [Header("UI")]

        [SerializeField]
        private Text txtCost;

        [SerializeField]
        private Text txtItemName;

        [SerializeField]
        private Toggle toggle;

        [SerializeField]
        private ItemPicture picture;

        [SerializeField]
        private Button btnCompare;
        #endregion

        [Header("Data")]

        [SerializeField]
        private ArmorEnhancementData containedArmor;

        private ArmorEnhancement enhancement;

        private ArmorDetailsLabelSet detailsLabelSet;

        private ItemPairComparison comparison;

        /// <summary>
        /// Read by the container before Init to build the enhancement.
        /// </summary>
        public ArmorEnhancementData ContainedArmor => containedArmor;

        public void Init(ArmorEnhancement armorEnhancement, ArmorDetailsLabelSet armorDetailsLabelSet, ItemPairComparison itemsComparison)
        {
            enhancement = armorEnhancement;
            detailsLabelSet = armorDetailsLabelSet;
            comparison = itemsComparison;

            // Listeners are attached here rather than in Awake because both handlers need the
            // enhancement set above.
            toggle.onValueChanged.AddListener(ToggleSelected);
            btnCompare.onClick.AddListener(Compare);

            Refresh();
        }

        public void PointsAvailableChanged()
        {
            Refresh();
        }

        private void Awake()
        {
            // This armor instance exists only to fill in the display and is not kept.
            var itemInstance = containedArmor.ArmorSpecificData.MakeArmor();

            itemInstance.PublishImage(picture, null);

            txtItemName.text = itemInstance.DisplayName();
            txtCost.SetText(containedArmor.Cost);
        }

        private void ToggleSelected(bool isOn)
        {
            // Only the switch to on selects; switching off leaves the enhancement's selection as
            // it is.
            if (isOn)
            {
                enhancement.SelectArmor(containedArmor);
            }
        }

        /// <summary>
        /// Fresh armor objects are built for both sides on every click; the other side is
        /// enhancement.ArmorSelected, which can be this same armor.
        /// </summary>
        private void Compare()
        {
            // Wrap my selected armor
            var myArmor = containedArmor.ArmorSpecificData.MakeArmor();
            IItemDetailsWriter myArmorDetails = new ArmorDetailsWriter(myArmor, detailsLabelSet);
            IItemWrapper myArmorWrapper = new ArmorWrapper(myArmor, myArmorDetails);

            // Wrap the currently selected armor
            var weakerArmor = enhancement.ArmorSelected.MakeArmor();
            IItemDetailsWriter weakerArmorDetails = new ArmorDetailsWriter(weakerArmor, detailsLabelSet);
            IItemWrapper weakerArmorWrapper = new ArmorWrapper(weakerArmor, weakerArmorDetails);

            comparison.LoadComparison(myArmorWrapper, weakerArmorWrapper);
        }

        private void Refresh()
        {
            // A toggle that is on keeps its state even when points drop; off toggles become
            // interactable only while this armor is selectable.
            if (!toggle.isOn)
            {
                toggle.interactable = enhancement.Selectable(containedArmor);
            }
        }

        private void OnValidate()
        {
        }
    }
}
