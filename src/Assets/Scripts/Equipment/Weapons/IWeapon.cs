using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Combat.Fighters.Details.Reach;
using Vellezo.Dorvevan.Combat.Settings;

namespace Vellezo.Dorvevan.Equipment.Weapons
{
    /// <summary>
    /// A weapon, real or natural (bare hands, claws...).
    /// </summary>
    public interface IWeapon : IItem
    {
        int MinDamage { get; }

        int MaxDamage { get; }

        int AntiArmor { get; }

        float Handiness { get; }

        int Reach { get; }

        WeaponSkillType SkillType { get; }

        int MaterialQuality { get; }

        int CraftingQuality { get; }

        /// <summary>
        /// False for weapons that are not real items (natural or virtual weapons).
        /// </summary>
        bool IsReal { get; }

        /// <summary>
        /// Weapon never returns null here. Weapons without the penalty get a null-object tracker.
        /// </summary>
        IEnclosedExemptPenaltyTracker MakeEnclosedExemptPenaltyTracker(ISpatialSettings spatialSettings, bool isEnclosedSpace);
    }
}
