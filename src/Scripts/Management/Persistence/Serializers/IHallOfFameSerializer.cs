/*
 * Reads and writes the hall of fame as a HallOfFameList, and exposes an integer SizeLimit.
 */
using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    public interface IHallOfFameSerializer
    {
        int SizeLimit { get; }
        HallOfFameList GetCurrentHallOfFame();
        void WriteHallOfFame(HallOfFameList hofEntries);
    }
}
