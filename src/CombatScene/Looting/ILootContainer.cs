/*
 * Contract for a store of weapons, armors and money, with adders for single weapons and armors,
 * sequences of armors, and money quantities.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;

namespace Vellezo.Dorvevan.Combat.Looting
{
    public interface ILootContainer
    {
        IEnumerable<IWeapon> Weapons { get; }
        IEnumerable<Armor> Armors { get; }
        int MoneyEquivalent { get; }

        void AddWeapon(IWeapon weapon);
        void AddArmor(Armor armor);
        void AddArmors(IEnumerable<Armor> armors);
        void AddMoneyEquivalent(int quantity);
    }
}
