using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Characters.Checks
{
    /// <summary>
    /// Checks a character's value against a fixed difficulty.
    /// </summary>
    public interface ISimpleScoreChecker
    {
        float CheckProbability(float currentMeanVal, int difficulty, StatSet stats);

        bool Check(float currentMeanVal, int difficulty, StatSet stats, IRandom random);
    }
}
