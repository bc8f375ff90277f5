/*
 * Holds two integer penalties, one for awareness and one for quickness.
 */
namespace Vellezo.Dorvevan.Inventory.Penalties
{
    public interface IEqPenaltyApplier
    {
        int AwarenessPenalty { get; }
        int QuicknessPenalty { get; }
    }
}
