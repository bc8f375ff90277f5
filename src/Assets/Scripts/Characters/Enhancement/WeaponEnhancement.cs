/*
 * Tracks which weapon option is chosen during enhancement and keeps the points tracker's spent
 * total in step. Selecting refunds the current option's cost and then charges the new one.
 */
using Vellezo.Dorvevan.Equipment.Weapons;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class WeaponEnhancement
    {
        WeaponEnhancementData currentWeapon;
        IEnhancementPointsTracker pointsTracker;
        public WeaponEnhancement(WeaponEnhancementData initialWeaponEnhancement, IEnhancementPointsTracker pointsTracker)
        {
            this.pointsTracker = pointsTracker;
            currentWeapon = initialWeaponEnhancement;
        }
        public WeaponSpecificData WeaponSelected { get { return currentWeapon.WeaponSpecificData; } }
        public void SelectWeapon(WeaponEnhancementData enhancementData)
        {
            pointsTracker.Spent -= currentWeapon.Cost;
            currentWeapon = enhancementData;
            pointsTracker.Spent += enhancementData.Cost;
        }
        /// <summary>
        /// Only the difference matters: with 1 remaining, current cost 4 and new cost 2, the check
        /// is 1 &gt;= -2, so cheaper options are always selectable.
        /// </summary>
        public bool Selectable(WeaponEnhancementData enhancementData)
        {
            return (pointsTracker.Remaining >= enhancementData.Cost - currentWeapon.Cost);
        }
    }
}
