/*
 * Contract for displaying combat loot, with a Closed event.
 */
using System;

namespace Vellezo.Dorvevan.Combat.Looting.Display
{
    public interface ILootingDisplay
    {
        event EventHandler Closed;

        void DisplayCombatLoot(ILoot loot);
    }
}
