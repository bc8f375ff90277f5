namespace Vellezo.Dorvevan.Combat.Settings
{
    public interface ICharacterLimitsSettings
    {
        int MinValue { get; }
        int AverageValue { get; }
        int MaxValue { get; }
    }
}
