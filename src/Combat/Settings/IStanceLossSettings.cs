/*
 * Minimum and maximum stance loss ranges for missed attacks, feints, knockdowns, missed knockdowns
 * and being unprepared after a throw, plus coefficients for resisted feints and knockdowns.
 */
namespace Vellezo.Dorvevan.Combat.Settings
{
    public interface IStanceLossSettings
    {
        float AttackerMissedLossMin { get; }
        float AttackerMissedLossMax { get; }

        float FeintLossMin { get; }
        float FeintLossMax { get; }

        float KnockdownLossMin { get; }
        float KnockdownLossMax { get; }

        float KnockdownMissedLossMin { get; }
        float KnockdownMissedLossMax { get; }

        float UnpreparedAfterThrowMin { get; }
        float UnpreparedAfterThrowMax { get; }

        float FeintResistedCoeff { get; }
        float KnockdownResistedDefenderCoeff { get; }
        float KnockdownResistedAttackerCoeff { get; }
    }
}
