/*
 * Weapon built only from anti-armor and a damage range, reported as Throwing equipment with the
 * Javelin skill. Reach, handiness and both qualities are zero, and it has no id, name, icon,
 * description or price, with IsReal false, so only its damage and anti-armor carry meaning in
 * combat.
 */
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Combat.Fighters.Details.Reach;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Inventory.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Weapons
{
    public class VirtualRangedWeapon : IWeapon, IItem
    {
        private int antiArmor;
        private int minDamage;
        private int maxDamage;

        public int AntiArmor { get { return antiArmor; } }

        public int CraftingQuality { get { return 0; } }

        public float Handiness { get { return 0; } }

        public int MaterialQuality { get { return 0; } }

        public int MaxDamage { get { return maxDamage; } }

        public int MinDamage { get { return minDamage; } }

        public int Reach { get { return 0; } }

        public WeaponSkillType SkillType { get { return WeaponSkillType.Javelin; } }
        public bool IsReal { get { return false; } }

        public string ItemId => null;

        public EquipmentType EqType => EquipmentType.Throwing;

        /// <summary>
        /// Stores the three values as given; DamageRoller later passes min and max unchanged to the
        /// random source.
        /// </summary>
        public VirtualRangedWeapon(int antiArmor, int minDamage, int maxDamage)
        {
            this.antiArmor = antiArmor;
            this.minDamage = minDamage;
            this.maxDamage = maxDamage;
        }

        public string Description()
        {
            return string.Empty;
        }

        public string DisplayName()
        {
            return string.Empty;
        }

        public Sprite Icon()
        {
            return null;
        }

        public int Price()
        {
            return 0;
        }

        /// <summary>
        /// Leaves the picture untouched, unlike NullWeapon which publishes the default icon, so
        /// whatever the picture already shows remains.
        /// </summary>
        public void PublishImage(IItemPicture picture, Sprite defaultIcon = null)
        {
            return;
        }

        /// <summary>
        /// Returns the null tracker whatever the settings or enclosure flag are.
        /// </summary>
        public IEnclosedExemptPenaltyTracker MakeEnclosedExemptPenaltyTracker(ISpatialSettings spatialSettings, bool isEnclosedSpace)
        {
            return new NullEnclosedExemptPenaltyTracker();
        }
    }
}
