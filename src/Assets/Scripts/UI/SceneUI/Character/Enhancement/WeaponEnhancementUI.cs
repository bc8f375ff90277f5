using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory.UI.Items;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    /// <summary>
    /// One weapon option. It shows the weapon's picture, name and cost. It reports itself as the
    /// selection when its toggle turns on, and compares itself with the currently selected weapon.
    /// </summary>
    public class WeaponEnhancementUI : MonoBehaviour, IEnhancementUI
    {   
        [Header("Data")]
        [SerializeField] private WeaponEnhancementData containedWeapon = default;
        public WeaponEnhancementData ContainedWeapon => containedWeapon;


        [Header("UI")]
        [SerializeField] private Text txtCost = default;
        [SerializeField] private Text txtItemName = default;
        [SerializeField] private Toggle toggle = default;
        [SerializeField] private Inventory.UI.ItemPicture picture = default;
        [SerializeField] private Button btnCompare = default;

        private WeaponEnhancement enhancement;

        private WeaponDetailsLabelSet detailsLabelSet;
        private ItemPairComparison comparison;

        public void Init(WeaponEnhancement weaponEnhancement, WeaponDetailsLabelSet weaponDetailsLabelSet, ItemPairComparison itemsComparison)
        {
            enhancement = weaponEnhancement;
            detailsLabelSet = weaponDetailsLabelSet;
            comparison = itemsComparison;

            // Register events
            toggle.onValueChanged.AddListener(ToggleSelected);
            // Each Init call adds these listeners again, so a second Init would run every toggle
            // and compare callback twice.
            btnCompare.onClick.AddListener(Compare);

            // Refresh reads enhancement, so it must come after the fields are assigned.
            Refresh();
        }

        public void PointsAvailableChanged() => Refresh();

        void Awake()
        {
            // Display setup uses only the serialized containedWeapon, so it needs nothing from
            // Init.
            var weapon = containedWeapon.WeaponSpecificData.MakeWeapon();
            weapon.PublishImage(picture, null);

            txtItemName.text = weapon.DisplayName();
            UIHelper.SetText(txtCost, containedWeapon.Cost);
        }

        private void ToggleSelected(bool isOn)
        {
            // Turning a toggle off reports nothing. Only the option switched on changes the
            // selection.
            if (isOn)
            {
                // IMPLEMENTATION NOTE: ToggleGroup method was avoided for an alternative method with greater control.
                //  The UI margins and layout inside ScrollView made it too difficult to capture the ScrollView subitems
                //  when using their built-in ToggleGroup feature. Specifically, when scrolling there was a region of little ScrollView viewport unresponsive to clicks,
                //  always canceling the click (becase some of these UI elements were outside the ScrollView viewport).

                enhancement.SelectWeapon(containedWeapon);
            }
        }

        private void Compare()
        {
            // Both weapons are built fresh on every comparison: this option's weapon and whatever
            // the enhancement has selected at that moment.
            var weapon = containedWeapon.WeaponSpecificData.MakeWeapon();
            var thisItem = new WeaponWrapper(weapon, new WeaponDetailsWriter(weapon, detailsLabelSet));

            var weaponSelected = enhancement.WeaponSelected.MakeWeapon();
            var selectedItem = new WeaponWrapper(weaponSelected, new WeaponDetailsWriter(weaponSelected, detailsLabelSet));

            comparison.LoadComparison(thisItem, selectedItem);
        }

        private void Refresh()
        {
            // A toggle that is on keeps its interactable state. Only options that are not chosen
            // are enabled or disabled through Selectable.
            if (!toggle.isOn)
            {
                toggle.interactable = enhancement.Selectable(containedWeapon);
            }
        }

        // Called when the script is loaded or a value is changed in the inspector (Called in the editor only).
        void OnValidate()
        {

        }
    }
}
