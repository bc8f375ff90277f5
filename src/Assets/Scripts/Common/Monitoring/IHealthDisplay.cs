namespace Vellezo.Dorvevan.Common.Monitoring
{
    /// <summary>
    /// Shows the health of the player.
    /// </summary>
    public interface IHealthDisplay
    {
        void UpdateHealth(int value, int maxValue);
    }
}
