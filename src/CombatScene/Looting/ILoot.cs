/*
 * Contract for combat loot: weapons, armors and a money equivalent gathered by plundering defeated
 * characters, with an IsEmpty check.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Looting
{
    public interface ILoot
    {
        bool IsEmpty { get; }
        IEnumerable<IWeapon> ContainedWeapons { get; }
        IEnumerable<Armor> ContainedArmors { get; }
        int MoneyEquivalent { get; }

        void PlunderDefeated(ICharacter defeated);
    }
}
