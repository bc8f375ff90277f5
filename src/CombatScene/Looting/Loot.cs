/*
 * Couples a loot container with the plunderer that fills it from a defeated character. The
 * read-only properties forward straight to the container, so they reflect whatever the plunderer
 * has added.
 */
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Looting
{
    public class Loot : ILoot
    {
        private ILootPlunderer plunderer;
        private ILootContainer container;

        public Loot(ILootPlunderer plunderer, ILootContainer container)
        {
            this.plunderer = plunderer;
            this.container = container;
        }

        /// <summary>
        /// Empty means no weapons, no armors and zero money; a weapon scrapped to 0 leaves the loot
        /// empty if nothing else was added.
        /// </summary>
        public bool IsEmpty => 
            !this.container.Weapons.Any() 
            && !this.container.Armors.Any() 
            && this.container.MoneyEquivalent == 0;

        public IEnumerable<IWeapon> ContainedWeapons => this.container.Weapons;
        public IEnumerable<Armor> ContainedArmors => this.container.Armors;
        public int MoneyEquivalent => this.container.MoneyEquivalent;

        public void PlunderDefeated(ICharacter defeated)
        {
            plunderer.PlunderDefeated(defeated, this.container);
        }
    }
}
