/*
 * Groups the skill, decoration and inventory achievement settings into one object, so callers can
 * pass a single reference around. It stores the three references exactly as given and exposes each
 * through a read-only property.
 */
namespace Vellezo.Dorvevan.Common.Achievements
{
    public class MainAchievementSettings
    {
        private readonly SkillAchievementSettings skillSettings;
        private readonly DecorationAchievementSettings decorationSettings;
        private readonly InventoryAchievementSettings inventorySettings;

        public MainAchievementSettings(SkillAchievementSettings skillSettings,
            DecorationAchievementSettings decorationSettings, 
            InventoryAchievementSettings inventorySettings)
        {
            // Nothing is checked for null here, so a null argument only shows up when a caller
            // reads the matching property.
            this.skillSettings = skillSettings;
            this.decorationSettings = decorationSettings;
            this.inventorySettings = inventorySettings;
        }

        public SkillAchievementSettings SkillSettings => skillSettings;
        public DecorationAchievementSettings DecorationSettings => decorationSettings;
        public InventoryAchievementSettings InventorySettings => inventorySettings;
    }
}
