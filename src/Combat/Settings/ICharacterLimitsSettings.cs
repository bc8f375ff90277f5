/*
 * Read-only minimum and maximum integer limits for character values.
 */
namespace Vellezo.Dorvevan.Combat.Settings
{
    public interface ICharacterLimitsSettings
    {
        int MinValue { get; }
        int MaxValue { get; }
    }
}
