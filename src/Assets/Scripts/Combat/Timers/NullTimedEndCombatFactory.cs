/*
 * Produces the never-triggering timed end and ignores the random source it is given.
 */
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Combat.Timers
{
    public class NullTimedEndCombatFactory : ITimedEndCombatFactory
    {
        public ITimedEndCombat MakeTimedEnd(IRandom random)
        {
            return new NullTimedEndCombat();
        }
    }
}
