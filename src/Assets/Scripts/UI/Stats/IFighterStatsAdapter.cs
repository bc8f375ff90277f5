/*
 * Loads a character into the adapter and unloads it again.
 */
using Vellezo.Dorvevan.Characters;

namespace Vellezo.Dorvevan.Combat.UI.Stats
{
    public interface IFighterStatsAdapter
    {
        void LoadCharacter(ICharacter character);
        void UnloadCharacter();
    }
}
