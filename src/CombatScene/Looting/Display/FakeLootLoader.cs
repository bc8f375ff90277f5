/*
 * Builds a loot from weapon and armor data set in the inspector plus a fixed money amount, and
 * hands it to the sibling looting display as combat loot. This lets the looting screen be shown
 * without a real fight. Awake caches the display before Start uses it.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Looting.Display
{
    [RequireComponent(typeof(ILootingDisplay))]
    public class FakeLootLoader : MonoBehaviour
    {
        [SerializeField]
        private WeaponSpecificData[] weapons;

        [SerializeField]
        private ArmorSpecificData[] armors;

        [SerializeField]
        private int money;

        private ILootingDisplay mainDisplay;
        
        private void Awake()
        {
            this.mainDisplay = GetComponent<ILootingDisplay>();
        }

        private void Start()
        {
            var realWeapons = new List<IWeapon>();
            foreach (var weapon in weapons)
            {
                realWeapons.Add(weapon.MakeWeapon());
            }

            var realArmors = new List<Armor>();
            foreach (var armor in armors)
            {
                realArmors.Add(armor.MakeArmor());
            }
            
            var lootContainer = new LootContainer(realWeapons, realArmors, money);
            // The plunderer does nothing, so the loot keeps exactly the configured contents.
            ILoot fakeLoot = new Loot(new NullLootPlunderer(), lootContainer);
            this.mainDisplay.DisplayCombatLoot(fakeLoot);
        }
    }
}
