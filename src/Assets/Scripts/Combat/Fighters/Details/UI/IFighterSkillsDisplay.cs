/*
 * Takes three integer skill values to show: weapon, defense and throwing.
 */
namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    public interface IFighterSkillsDisplay
    {
        void SetWeaponSkill(int skillValue);
        void SetDefenseSkill(int skillValue);
        void SetThrowingSkill(int skillValue);
    }
}
