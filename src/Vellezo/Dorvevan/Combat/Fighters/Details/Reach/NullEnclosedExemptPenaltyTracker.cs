/*
 * Tracker that never reports a penalty and ignores every hit and tick, for cases where no such
 * penalty applies.
 */
namespace Vellezo.Dorvevan.Combat.Fighters.Details.Reach
{
    public class NullEnclosedExemptPenaltyTracker : IEnclosedExemptPenaltyTracker
    {
        public bool IsUnderPenalty
        {
            get { return false; }
        }

        public void Hit() { }

        public void TimeTick(bool wasAttackedSinceLastAction) { }
    }

}
