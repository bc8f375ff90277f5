/*
 * Reach and enclosed-space coefficients and penalties, with checks for enclosed-exempt weapons,
 * for whether the enclosed penalty applies given enclosure, weapon type and reach, and for whether
 * a reach counts as a phalanx weapon.
 */
using Vellezo.Dorvevan.Characters.Skills;

namespace Vellezo.Dorvevan.Combat.Settings
{
    public interface ISpatialSettings
    {
        float InferiorReachCoefficient { get; }
        float EnclosedSpaceMaxReach { get; }
        float EnclosedSpaceAttackCoefficient { get; }
        float EnclosedSpaceDefenseCoefficient { get; }
        float EnclosedExemptWeaponPenalty { get; }
        float EnclosedExemptRecoverPenalty { get; }

        bool IsEnclosedExemptWeapon(WeaponSkillType weaponType);
        bool IsEnclosedPenaltyAppliable(bool isEnclosed, WeaponSkillType weaponType, int reach);
        bool IsPhalanxWeapon(int reach);
    }
}
