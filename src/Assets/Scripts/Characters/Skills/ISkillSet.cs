using System;

namespace Vellezo.Dorvevan.Characters.Skills
{
    /// <summary>
    /// Weapon skills of a character.
    /// </summary>
    public interface ISkillSet
    {
        event EventHandler ShortSwordSkillChanged;

        event EventHandler ShieldSkillChanged;

        int ShortSword { get; set; }

        int Shield { get; set; }

        int Javelin { get; set; }

        int AxeMace { get; }

        int LongSword { get; }

        int Polearm { get; }

        int Unarmed { get; }

        /// <summary>
        /// Returns the skill that governs the given weapon type.
        /// </summary>
        int WeaponSkill(WeaponSkillType skillType);

        void OverrideSkills(ISkillsInitializer newSkills);
    }
}
