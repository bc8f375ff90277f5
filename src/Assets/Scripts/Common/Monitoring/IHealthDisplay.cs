/*
 * Contract for a display updated with current and maximum health.
 */
namespace Vellezo.Dorvevan.Common.Monitoring
{
    public interface IHealthDisplay
    {
        void UpdateHealth(int value, int maxValue);
    }
}
