/*
 * Float divisor values for shared kills and for wounded outcomes.
 */
namespace Vellezo.Dorvevan.Combat.Settings
{
    public interface IGainDivisorSettings
    {
        float SharedKillDivisor { get; }
        float WoundedDivisor { get; }
    }
}
