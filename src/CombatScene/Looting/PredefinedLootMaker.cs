/*
 * Asset that builds loot from weapon and armor data and a money amount set in the inspector. The
 * loot's plunderer adds nothing, so defeating a character leaves its contents unchanged.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Looting
{
    [CreateAssetMenu(fileName = "PredefinedLootMaker", menuName = "Dorvevan/Looting/LootMaker/Predefined")]
    public class PredefinedLootMaker : LootMaker
    {
        [SerializeField]
        private List<WeaponSpecificData> weapons;

        [SerializeField]
        private List<ArmorSpecificData> armors;

        [SerializeField]
        private int money;

        public override ILoot MakeLoot()
        {
            var plunderer = new NullLootPlunderer();

            // New weapon and armor objects are made from the data on every MakeLoot call, so each
            // loot gets its own instances.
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
            return new Loot(plunderer, lootContainer);
        }
    }
}
