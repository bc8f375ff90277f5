using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Characters.Checks
{
    /// <summary>
    /// Checks a character's value against an opposing character's value.
    /// </summary>
    public interface IOppositeScoreChecker
    {
        float CheckProbability(float currentMeanVal, float opposingMeanVal, StatSet currentStats, StatSet opposingStats);

        bool Check(float currentMeanVal, float opposingMeanVal, StatSet currentStats, StatSet opposingStats, IRandom random);
    }
}
