/*
 * Derives the raw base value for each combat action from skills, and for defense also from
 * attributes. Attack and feint both use the skill for the held weapon's type, throw uses Javelin
 * and knockdown uses Shield.
 */
using Vellezo.Dorvevan.Characters.Attributes;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Combat.Fighters;
using Vellezo.Dorvevan.Inventory;

namespace Vellezo.Dorvevan.Combat.ScoreCalculators
{
    public static class CombatBaseValueCalculator
    {
        public static float AttackBaseValue(ISkillSet skills, CharInventory inventory)
        {
            return skills.WeaponSkill(inventory.Weapon.HeldWeapon.SkillType);
        }

        public static float ThrowBaseValue(ISkillSet skills)
        {
            return skills.Javelin;
        }

        public static float FeintBaseValue(ISkillSet skills, CharInventory inventory)
        {
            return AttackBaseValue(skills, inventory);
        }

        public static float KnockdownBaseValue(ISkillSet skills)
        {
            return skills.Shield;
        }

        public static float DefenseBaseValue(IFighter fighter, IAttributeSet attributes, ISkillSet skills, CharInventory inventory,
           int maxAttribute )
        {
            // A held shield overrides everything: defense is then just the Shield skill, whatever
            // the weapon or attributes.
            if (inventory.Shield.HeldShield != null)
            {
                return skills.Shield;
            }
            int skillBaseValue = skills.WeaponSkill(inventory.Weapon.HeldWeapon.SkillType);
            if (fighter.IsPhalanx)
            {
                return skillBaseValue;
            }
            // Shieldless non-phalanx defenders scale weapon skill by average Quickness and
            // Coordination over maxAttribute: skill 60, attributes 40 and 60, max 100 gives 60 *
            // 0.5 = 30. A maxAttribute of 0 yields infinity or NaN.
            float attrCoeff = ((attributes.Quickness + attributes.Coordination) / 2f) / maxAttribute;
            return skillBaseValue * attrCoeff;
        }
    }
}
