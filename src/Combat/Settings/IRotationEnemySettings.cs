/*
 * Rotation enemy values; PhalanxRotationsPastApplier multiplies PhalanxFatigueRecovered by
 * Endurance, and health loss and fatigue come from the rotation and a random source.
 */
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Combat.Settings
{
    public interface IRotationEnemySettings
    {
        float MaxHealthLossPercentage { get; }
        float PhalanxFatigueRecovered { get; }

        int GetHealthLoss(int rotation, IRandom random);
        int GetFatigue(int rotation, IRandom random);
    }
}
