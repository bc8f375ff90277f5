/*
 * Counts a fighter's consecutive failed recovers across its actions. IncreaseConsecutiveFailures
 * adds one and flags the current action. ActionStarted clears the flag, and at EndOfAction the
 * count drops to zero unless the flag is set, so the count only grows while each action records a
 * failure.
 */
using System;

using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.Counters
{
    public class RecoverCounter : IRecoverCounter
    {
        private bool failedRecoverLastAction;

        private int consecutiveRecoversFailed;
        public int ConsecutiveRecoversFailed
        {
            get { return consecutiveRecoversFailed; }
        }

        public RecoverCounter(IFighter fighter)
        {
            ResetCounter();

            fighter.ActionStarted += Fighter_ActionStarted;
            fighter.EndOfAction += Fighter_EndOfAction;
        }

        public void ResetCounter()
        {
            this.failedRecoverLastAction = false;
            this.consecutiveRecoversFailed = 0;
        }

        public void IncreaseConsecutiveFailures()
        {
            consecutiveRecoversFailed++;
            failedRecoverLastAction = true;
        }

        private void Fighter_ActionStarted(object sender, EventArgs e)
        {
            failedRecoverLastAction = false;
        }

        private void Fighter_EndOfAction(object sender, EventArgs e)
        {
            // Example: two actions that each call IncreaseConsecutiveFailures leave the count at
            // 2; a following action that calls it zero times resets the count to 0 when it ends.
            if (!failedRecoverLastAction)
            {
                consecutiveRecoversFailed = 0;
            }
        }
    }

}
