/*
 * Builds a timed end for a combat from the given random source.
 */
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Combat.Timers
{
    public interface ITimedEndCombatFactory
    {
        ITimedEndCombat MakeTimedEnd(IRandom random);
    }
}
