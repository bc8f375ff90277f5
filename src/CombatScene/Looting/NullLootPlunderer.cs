/*
 * Plunderer that adds nothing, for loot whose contents are fixed in advance.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.Looting
{
    public class NullLootPlunderer : ILootPlunderer
    {
        public void PlunderDefeated(ICharacter defeated, ILootContainer container)
        {
        }
    }
}
