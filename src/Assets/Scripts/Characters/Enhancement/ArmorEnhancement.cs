/*
 * Tracks which armor option is chosen during enhancement and keeps the points tracker's spent
 * total in step. Selecting refunds the current option's cost and then charges the new one.
 */
using Vellezo.Dorvevan.Equipment.Armors;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class ArmorEnhancement
    {
        ArmorEnhancementData currentArmor;
        IEnhancementPointsTracker pointsTracker;
        public ArmorEnhancement(ArmorEnhancementData initialArmorEnhancement, IEnhancementPointsTracker pointsTracker)
        {
            this.pointsTracker = pointsTracker;
            currentArmor = initialArmorEnhancement;
        }
        public ArmorSpecificData ArmorSelected { get { return currentArmor.ArmorSpecificData; } }
        public void SelectArmor(ArmorEnhancementData enhancementData)
        {
            pointsTracker.Spent -= currentArmor.Cost;
            currentArmor = enhancementData;
            pointsTracker.Spent += enhancementData.Cost;
        }
        /// <summary>
        /// Only the cost difference matters because switching refunds the current option; for
        /// example, 3 remaining, current cost 2 and new cost 5 gives 3 &gt;= 3, so the option is
        /// selectable.
        /// </summary>
        public bool Selectable(ArmorEnhancementData enhancementData)
        {
            return (pointsTracker.Remaining >= enhancementData.Cost - currentArmor.Cost);
        }
    }
}
