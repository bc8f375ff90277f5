/*
 * Offers two skill enhancements, short sword and shield, seeded from the player's current skill
 * values and charging the shared tracker. On apply, each selected one writes its enhanced value to
 * the skill and sets the matching player enhancement flag. Unselected ones leave both the skill
 * and the flag untouched.
 */
namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class SkillsEnhancementContainer : IEnhancementApplier
    {
        SkillEnhancement naturalSwordsmanEnhancement;
        SkillEnhancement shieldMasterEnhancement;
        public SkillsEnhancementContainer(IPlayer player, IEnhancementPointsTracker pointsTracker, SkillsEnhancementData enhancementData)
        {
            naturalSwordsmanEnhancement = new SkillEnhancement(player.Skills.ShortSword, pointsTracker, enhancementData.NaturalSwordsman);
            shieldMasterEnhancement = new SkillEnhancement(player.Skills.Shield, pointsTracker, enhancementData.ShieldMaster);
        }

        #region IEnhancementApplier Members
        public void ApplyEnhancement(IPlayer player)
        {
            if (naturalSwordsmanEnhancement.Selected)
            {
                // Overwrites the skill with the value computed at construction plus the bonus, so
                // any change to the skill made in between is lost.
                player.Skills.ShortSword = naturalSwordsmanEnhancement.EnhancedSkillValue;
                player.PlayerEnhancement.NaturalSwordsman = true;
            }
            if (shieldMasterEnhancement.Selected)
            {
                player.Skills.Shield = shieldMasterEnhancement.EnhancedSkillValue;
                player.PlayerEnhancement.ShieldMaster = true;
            }
        }
        #endregion
        public SkillEnhancement NaturalSwordsmanEnhancement { get => naturalSwordsmanEnhancement; }
        public SkillEnhancement ShieldMasterEnhancement { get => shieldMasterEnhancement; }
    }
}
