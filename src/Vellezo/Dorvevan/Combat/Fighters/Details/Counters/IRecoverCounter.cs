/*
 * Contract for counting consecutive failed recovers, with a way to reset the count and to record a
 * failure.
 */
namespace Vellezo.Dorvevan.Combat.Fighters.Details.Counters
{
    public interface IRecoverCounter
    {
        int ConsecutiveRecoversFailed { get; }

        void ResetCounter();
        void IncreaseConsecutiveFailures();
    }

}
