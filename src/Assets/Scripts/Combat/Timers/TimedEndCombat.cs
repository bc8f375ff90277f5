/*
 * Ends combat at one fixed round. The limit counts as reached only when the round equals
 * roundLimit exactly, and as almost reached only UrgeRoundsLeft rounds before that.
 */
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Dialogue;

namespace Vellezo.Dorvevan.Combat.Timers
{
    public class TimedEndCombat : ITimedEndCombat
    {
        public Narration LimitReachedNarration => limitReachedNarration;

        private int roundLimit;
        private Narration limitReachedNarration;

        public TimedEndCombat(int roundLimit, Narration limitReachedNarration)
        {
            this.roundLimit = roundLimit;
            this.limitReachedNarration = limitReachedNarration;
        }

        public bool IsRoundLimitReached(int currentRound)
        {
            return currentRound == roundLimit;
        }

        public bool IsRoundLimitAlmostReached(
            int currentRound,
            IRoundLimitsSettings roundSettings
        )
        {
            // Example: roundLimit 12 and UrgeRoundsLeft 3 return true at round 9 only, since both
            // checks test equality.
            return currentRound + roundSettings.UrgeRoundsLeft == roundLimit;
        }
    }
}
