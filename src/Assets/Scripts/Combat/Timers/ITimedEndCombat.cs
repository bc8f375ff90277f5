/*
 * Contract for a combat that ends at a round limit: whether the limit is reached or nearly
 * reached, and the narration shown for it.
 */
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Dialogue;

namespace Vellezo.Dorvevan.Combat.Timers
{
    public interface ITimedEndCombat
    {
        Narration LimitReachedNarration { get; }

        bool IsRoundLimitReached(int currentRound);
        bool IsRoundLimitAlmostReached(int currentRound, IRoundLimitsSettings roundSettings);
    }
}
