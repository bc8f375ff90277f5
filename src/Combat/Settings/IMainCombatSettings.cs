namespace Vellezo.Dorvevan.Combat.Settings
{
    public interface IMainCombatSettings
    {
        IArmorBypassSettings ArmorBypassSettings { get; }
        ICharacterLimitsSettings CharacterLimitsSettings { get; }
        ISpatialSettings SpatialSettings { get; }
        IStanceLossSettings StanceLossSettings { get; }
        IFatigueCostSettings FatigueCostSettings { get; }
        IRoundLimitsSettings RoundLimitsSettings { get; }
        IRotationEnemySettings RotationEnemySettings { get; }
        IGainDivisorSettings GainDivisorSettings { get; }
    }
}
