using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.Slots;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Looting
{
    [CreateAssetMenu(fileName = "DefeatedLootMaker", menuName = "Dorvevan/Looting/LootMaker/Defeated")]
    public class DefeatedLootMaker : LootMaker
    {

        [SerializeField]
        private LootMoneyScrapper scrapper;
        
        /// <summary>
        /// Each call builds a new, empty container, so separate loots never share lists. It fills
        /// only when PlunderDefeated is called on the returned loot.
        /// </summary>
        public override ILoot MakeLoot()
        {
            var plunderer = new DefeatedLootPlunderer(scrapper);
            var lootContainer = new LootContainer(new List<IWeapon>(), new List<Armor>(), 0);

            return new Loot(plunderer, lootContainer);
        }

    }

    public class DefeatedLootPlunderer : ILootPlunderer
    {
        private LootMoneyScrapper scrapper;

        public DefeatedLootPlunderer(LootMoneyScrapper scrapper)
        {
            this.scrapper = scrapper;
        }

        /// <summary>
        /// Helmet, body armor and leggings are always taken as items. Weapons are either kept or
        /// scrapped. The shield is never added as an item, only as its scrap value.
        /// </summary>
        public void PlunderDefeated(ICharacter defeated, ILootContainer container)
        {
            var eq = defeated.Inventory;
            this.ProcessArmorSlot(container, eq.Helmet);
            this.ProcessArmorSlot(container, eq.Armor);
            this.ProcessArmorSlot(container, eq.Leggings);

            var weapon = eq.Weapon.HeldWeapon;
            this.ProcessWeapon(container, weapon);
            // Spare weapons from the stash follow the same keep-or-scrap rule as the held weapon.
            foreach (var spareWeapon in eq.Weapon.Stash.GetItems())
            {
                this.ProcessWeapon(container, spareWeapon);
            }

            // With no held shield, this adds ScrapValue(0), which is 0. A shield priced 40 with a
            // multiplier of 0.5 adds 20.
            container.AddMoneyEquivalent(scrapper.ScrapValue(eq.Shield.HeldShield?.Price() ?? 0));
        }

        /// <summary>
        /// The equipped armor is always saved for a potential replacement by the player.
        /// Any spare armors in the slot's stash are added to the loot container as well.
        /// </summary>
        /// <param name="container">Loot container to which the armors are added</param>
        /// <param name="slot">Slot from which to grab items</param>
        private void ProcessArmorSlot(ILootContainer container, ArmorSlot slot)
        {
            container.AddArmor(slot.WornItem);
            container.AddArmors(slot.Stash.GetItems());
        }

        /// <summary>
        /// Weapons will be added to the loot container if they're meant for the player.
        /// Those which are not, will be converted to money and added to the loot.
        /// </summary>
        /// <param name="container">Loot container to which the weapon is added</param>
        /// <param name="weapon">weapon to process</param>
        private void ProcessWeapon(ILootContainer container, IWeapon weapon)
        {
            if (IsSuitableForPlayer(weapon))
            {
                container.AddWeapon(weapon);
            }
            else
            {
                container.AddMoneyEquivalent(scrapper.ScrapValue(weapon.Price()));
            }
        }

        private bool IsSuitableForPlayer(IWeapon weapon)
        {
            // Only short-sword weapons count as usable by the player. Every other skill type is
            // turned into money.
            return weapon.SkillType == WeaponSkillType.ShortSword;
        }
    }
}
