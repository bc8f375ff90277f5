/*
 * Read-only values for the maximum armor cover and the soft-spot attack coefficient.
 */
namespace Vellezo.Dorvevan.Combat.Settings
{
    public interface IArmorBypassSettings
    {
        float MaxArmorCover { get; }
        float SoftSpotAttackCoeff { get; }
    }
}
