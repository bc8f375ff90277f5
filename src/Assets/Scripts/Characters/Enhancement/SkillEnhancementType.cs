namespace Vellezo.Dorvevan.Characters.Enhancement
{
    /// <summary>
    /// Skill enhancements that the player can acquire
    /// </summary>
    public enum SkillEnhancementType
    {
        NaturalSwordsman,
        ShieldMaster
    }
}
