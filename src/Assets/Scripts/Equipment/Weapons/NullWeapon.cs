/*
 * Weapon whose combat stats (damage, anti-armor, reach, handiness) come from a character's natural
 * body parameters, while its item side is empty: no id, name, icon, description or price, zero
 * qualities, no skill type, and IsReal is false.
 */
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Combat.Fighters.Details.Reach;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Inventory.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Weapons
{
    public class NullWeapon : IWeapon, IItem
    {
        /// <summary>
        /// Every stat getter reads this object when called rather than copying values at
        /// construction.
        /// </summary>
        IBodyParameters naturalBodyParams;

        public int AntiArmor { get { return naturalBodyParams.AntiArmor; } }
        public int CraftingQuality { get { return 0; } }
        public string ItemId { get { return null; } }
        public EquipmentType EqType { get { return EquipmentType.Weapon; } }
        public float Handiness { get { return naturalBodyParams.Handiness; } }
        public int MaterialQuality { get { return 0; } }
        public int MaxDamage { get { return naturalBodyParams.MaxDamage; } }
        public int MinDamage { get { return naturalBodyParams.MinDamage; } }
        public int Reach { get { return naturalBodyParams.Reach; } }
        public WeaponSkillType SkillType { get { return WeaponSkillType.None; } }
        public bool IsReal { get { return false; } }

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

        public string Description()
        {
            return string.Empty;
        }

        /// <summary>
        /// Publishes the caller's default icon with empty quality texts, since this weapon has no
        /// icon or qualities of its own.
        /// </summary>
        public void PublishImage(IItemPicture picture, Sprite defaultIcon)
        {
            picture.PublishItem(defaultIcon, string.Empty, string.Empty);
        }

        public NullWeapon(IBodyParameters naturalBodyParams)
        {
            this.naturalBodyParams = naturalBodyParams;
        }

        /// <summary>
        /// Returns a tracker of the null type whatever the spatial settings or enclosure flag are.
        /// </summary>
        public IEnclosedExemptPenaltyTracker MakeEnclosedExemptPenaltyTracker(ISpatialSettings spatialSettings, bool isEnclosedSpace)
        {
            return new NullEnclosedExemptPenaltyTracker();
        }
    }
}
