/*
 * Contract that takes a defeated character and an ILootContainer to plunder into.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Looting
{
    public interface ILootPlunderer
    {
        void PlunderDefeated(ICharacter defeated, ILootContainer container);
    }
}
