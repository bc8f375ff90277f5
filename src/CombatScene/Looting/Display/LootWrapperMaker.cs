/*
 * Turns the loot's weapons and armors into item wrappers the looting screen can list. Each wrapper
 * gets a details writer that fills the label set configured on this component.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory.UI;
using Vellezo.Dorvevan.Inventory.UI.Items;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Looting.Display
{
    public class LootWrapperMaker : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Set of labels to display information on an armor")]
        private ArmorDetailsLabelSet armorDetailsLabelSet;

        [SerializeField]
        [Tooltip("Set of labels to display information on a weapon")]
        private WeaponDetailsLabelSet weaponDetailsLabelSet;

        public LootWrapper MakeWrapper(IEnumerable<IWeapon> weapons, IEnumerable<Armor> armors, int money)
        {
            var items = new List<IItemWrapper>();
            foreach (var weapon in weapons)
            {
                // Weapons are added before armors; the screen reorders rows by price, so this
                // order only shows between items of equal price.
                items.Add(new WeaponWrapper(weapon, new WeaponDetailsWriter(weapon, this.weaponDetailsLabelSet)));
            }
            foreach (var armor in armors)
            {
                items.Add(new ArmorWrapper(armor, new ArmorDetailsWriter(armor, this.armorDetailsLabelSet)));
            }
            // The money amount is passed through unchanged.
            return new LootWrapper(items, money);
        }

        private void OnValidate()
        {
        }
    }
}
