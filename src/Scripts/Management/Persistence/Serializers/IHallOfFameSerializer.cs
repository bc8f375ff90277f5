using Vellezo.Dorvevan.Management.Persistence.Data;

namespace Vellezo.Dorvevan.Management.Persistence.Serializers
{
    /// <summary>
    /// Reads and writes the hall of fame.
    /// </summary>
    public interface IHallOfFameSerializer
    {
        int SizeLimit { get; }
        HallOfFameList GetCurrentHallOfFame();
        void WriteHallOfFame(HallOfFameList hofEntries);
    }
}
