using UnityEngine;
using UnityEngine.UI;

using Vellezo.Dorvevan.Inventory;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    public class NPFighterEquipmentDisplay : MonoBehaviour, IFighterEquipmentDisplay
    {
        [SerializeField] private Text txtWeapon;
        [SerializeField] private Text txtShield;
        [SerializeField] private Text txtHelmet;
        [SerializeField] private Text txtArmor;
        [SerializeField] private Text txtLeggings;

        public void DisplayEquipment(CharInventory inventory)
        {
            txtWeapon.text = inventory.Weapon.HeldWeapon.DisplayName();
            txtShield.text = inventory.Shield.HeldShield?.DisplayName();
            txtHelmet.text = inventory.Helmet.WornItem?.DisplayName();
            txtArmor.text = inventory.Armor.WornItem?.DisplayName();
            txtLeggings.text = inventory.Leggings.WornItem?.DisplayName();
        }

#if UNITY_EDITOR
        private void OnValidate()
        {
        }
#endif
    }
}
