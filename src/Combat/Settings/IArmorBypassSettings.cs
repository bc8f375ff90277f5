namespace Vellezo.Dorvevan.Combat.Settings
{
    public interface IArmorBypassSettings
    {
        float NormalMultiplier { get; }
        int NormalUnskilledLevel { get; }
        float SoftSpotMultiplier { get; }
        int SoftSpotUnskilledLevel { get; }
        float MaxArmorCover { get; }
        float SoftSpotAttackCoeff { get; }
    }
}
