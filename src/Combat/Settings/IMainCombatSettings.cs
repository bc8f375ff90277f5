/*
 * Groups the round limits, rotation enemy and gain divisor settings in one object.
 */
namespace Vellezo.Dorvevan.Combat.Settings
{
    public interface IMainCombatSettings
    {
        IRoundLimitsSettings RoundLimitsSettings { get; }
        IRotationEnemySettings RotationEnemySettings { get; }
        IGainDivisorSettings GainDivisorSettings { get; }
    }
}
