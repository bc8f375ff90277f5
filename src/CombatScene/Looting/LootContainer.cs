using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;

namespace Vellezo.Dorvevan.Combat.Looting
{
    /// <summary>
    /// Generic container around loot.
    /// Takes care of what should be placed inside.
    /// </summary>
    public class LootContainer : ILootContainer
    {
        /// <summary>
        /// The lists given to the constructor are kept, not copied, so adding loot also grows the
        /// caller's lists.
        /// </summary>
        private List<IWeapon> weapons;
        private List<Armor> armors;
        private int moneyEquivalent;

        public LootContainer(List<IWeapon> weapons, List<Armor> armors, int moneyEquivalent)
        {
            this.weapons = weapons;
            this.armors = armors;
            this.moneyEquivalent = moneyEquivalent;
        }

        public IEnumerable<IWeapon> Weapons => this.weapons;
        public IEnumerable<Armor> Armors => this.armors;
        public int MoneyEquivalent => this.moneyEquivalent;

        /// <summary>
        /// Adds one single weapon to this container.
        /// Convenience version of weapons collection version
        /// </summary>
        /// <param name="weapon">Weapon to add to the loot</param>
        public void AddWeapon(IWeapon weapon)
        {
            // Weapons whose IsReal is false are dropped without notice.
            if (weapon.IsReal)
            {
                this.weapons.Add(weapon);
            }
        }

        /// <summary>
        /// Add multiple weapons to this container
        /// </summary>
        /// <param name="weapons">Weapons to add to the loot</param>
        public void AddWeapons(IEnumerable<IWeapon> weapons)
        {
            foreach (var weapon in weapons)
            {
                this.AddWeapon(weapon);
            }
        }

        /// <summary>
        /// Adds a single armor to this container.
        /// </summary>
        /// <param name="armor">Armor to add to the loot</param>
        public void AddArmor(Armor armor)
        {
            // Null armors are skipped, so an empty armor slot can be passed straight in.
            if (armor != null)
            {
                this.armors.Add(armor);
            }
        }

        /// <summary>
        /// Adds multiple items to the loot
        /// </summary>
        /// <param name="armors">Armors to add to the loot</param>
        public void AddArmors(IEnumerable<Armor> armors)
        {
            foreach (var armor in armors)
            {
                this.AddArmor(armor);
            }
        }

        /// <summary>
        /// Flat money quantity is loot, from whatever source
        /// </summary>
        /// <param name="quantity">Money to be added to the total money equivalent loot</param>
        public void AddMoneyEquivalent(int quantity)
        {
            // No clamping is done. Adding 10 and then 5 gives 15, and a negative quantity lowers
            // the total.
            this.moneyEquivalent += quantity;
        }
    }
}
