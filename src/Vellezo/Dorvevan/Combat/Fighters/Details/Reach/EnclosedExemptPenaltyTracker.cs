/*
 * Tracks a penalty that Hit starts at 2 ticks in an enclosed space or 3 in the open.
 * IsUnderPenalty holds while any ticks remain.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.Reach
{
    public class EnclosedExemptPenaltyTracker : IEnclosedExemptPenaltyTracker
    {
        private int penaltyRemainingTime;
        private bool isEnclosed;
        private const int ENCLOSED_SPACE_TIME = 2;
        private const int OPEN_SPACE_TIME = 3;

        public bool IsUnderPenalty
        {
            get { return penaltyRemainingTime > 0; }
        }

        public EnclosedExemptPenaltyTracker(bool isEnclosed)
        {
            this.isEnclosed = isEnclosed;
        }

        public void Hit()
        {
            this.penaltyRemainingTime = isEnclosed ? ENCLOSED_SPACE_TIME : OPEN_SPACE_TIME;
        }

        public void TimeTick(bool wasAttackedSinceLastAction)
        {
            // Example in the open: Hit sets 3; two ticks with an attack leave 1; a tick without an
            // attack ends the penalty at once.
            if (wasAttackedSinceLastAction)
            {
                this.penaltyRemainingTime = Mathf.Max(0, penaltyRemainingTime - 1);
            }
            else
            {
                this.penaltyRemainingTime = 0;
            }
        }
    }
}
