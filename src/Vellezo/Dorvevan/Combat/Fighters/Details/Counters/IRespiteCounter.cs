/*
 * Contract for counting actions without a respite and for an influence value from recent respites,
 * with a reset.
 */
namespace Vellezo.Dorvevan.Combat.Fighters.Details.Counters
{
    public interface IRespiteCounter
    {
        int ConsecutiveNoRespites { get; }

        int RecentRespitesInfluence { get; }

        void Respited();

        void ResetCounter();
    }
}
