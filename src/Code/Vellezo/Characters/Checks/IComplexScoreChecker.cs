using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Characters.Checks
{
    /// <summary>
    /// Checks a character's value against a range of difficulties.
    /// </summary>
    public interface IComplexScoreChecker
    {
        bool IntervalCheck(float currentMeanVal, int low, int average, int high, StatSet stats, IRandom random);

        EventOutcome ThreeWayCheck(int currentVal, int low, int average, int high, StatSet stats, IRandom random);
    }
}
