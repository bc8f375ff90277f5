/*
 * Supplies the three main skills, short sword, javelin and shield, used to set a skill set.
 */
namespace Vellezo.Dorvevan.Characters.Skills
{
    public interface ISkillsInitializer
    {
        int ShortSword { get; }
        int Javelin { get; }
        int Shield { get; }
    }
}
