/*
 * Contract for a penalty that starts on Hit, is read through IsUnderPenalty, and advances on
 * TimeTick depending on recent attacks.
 */
namespace Vellezo.Dorvevan.Combat.Fighters.Details.Reach
{
    public interface IEnclosedExemptPenaltyTracker
    {
        bool IsUnderPenalty { get; }

        void Hit();

        void TimeTick(bool wasAttackedSinceLastAction);
    }

}
