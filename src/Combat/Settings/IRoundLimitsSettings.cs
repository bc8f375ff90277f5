/*
 * Round limit values, plus a turn length rolled from a random source.
 */
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Combat.Settings
{
    public interface IRoundLimitsSettings
    {
        int UrgeRoundsLeft { get; }
        float KeepFightingRotationIncrement { get; }

        int RollTurnLength(IRandom random);
    }
}
