/*
 * Reads the skill value that matches a weapon skill type from any ISkillSet.
 */
using System;

namespace Vellezo.Dorvevan.Characters.Skills
{
    internal static class SkillTypeMatcher
    {
        /// <summary>
        /// PlayerSkillSet.WeaponSkill calls this, so for it axe/mace, long sword and polearm come
        /// out derived from short sword and None gives zero.
        /// </summary>
        internal static int SkillValue(ISkillSet skills, WeaponSkillType skillType)
        {
            switch(skillType)
            {
                case WeaponSkillType.AxeMace:
                    return skills.AxeMace;
                case WeaponSkillType.Javelin:
                    return skills.Javelin;
                case WeaponSkillType.LongSword:
                    return skills.LongSword;
                case WeaponSkillType.Polearm:
                    return skills.Polearm;
                case WeaponSkillType.ShortSword:
                    return skills.ShortSword;
                // None maps to the unarmed skill; any value outside these six cases throws
                // ArgumentOutOfRangeException.
                case WeaponSkillType.None:
                    return skills.Unarmed;
                default:
                    throw new ArgumentOutOfRangeException("Unrecognized weapon skill type");
            }
        }
    }
}
