/*
 * Contract for giving loot to the player and for creating the looting display.
 */
using Vellezo.Dorvevan.Combat.Looting.Display;
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Looting
{
    public interface ILootProcessor
    {
        void AcquireLoot(IPlayer player, ILoot loot);
        ILootingDisplay InstantiateLootDisplay();
    }
}
