/*
 * Weapon skill categories; None is the first member and so the default value.
 */
namespace Vellezo.Dorvevan.Characters.Skills
{
    public enum WeaponSkillType
    {
        None,
        ShortSword,
        LongSword,
        AxeMace,
        Polearm,
        Javelin
    }
}
