/*
 * Timed combat end that never triggers: both limit checks always return false, and there is no
 * narration to play.
 */
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Dialogue;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Timers
{
    public class NullTimedEndCombat : ITimedEndCombat
    {
        public Narration LimitReachedNarration => null;

        public bool IsRoundLimitReached(int currentRound)
        {
            return false;
        }

        public bool IsRoundLimitAlmostReached(int currentRound, IRoundLimitsSettings roundSettings)
        {
            return false;
        }
    }
}
