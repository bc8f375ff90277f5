namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    /// <summary>
    /// Contract for a component that shows a mood value.
    /// </summary>
    public interface IStatsDisplay
    {
        void SetMood(int value);
    }
}
