/*
 * Runtime weapon assembled from a WeaponTypeData asset plus an optional quality override. Stat
 * getters recompute on each access by passing base values from DamageData and WeaponCategoryData
 * through the item's quality applier: damage and anti-armor scale with material quality, handiness
 * with crafting quality, while reach and skill come straight from the category. The constructor
 * fixes the price multiplier once, from how the override's qualities differ from the type's
 * default quality.
 */
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Combat.Fighters.Details.Reach;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Inventory.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Weapons
{
    public class Weapon : IWeapon, IItem
    {
        private EquipmentType weaponType;
        private DamageData damage;
        private WeaponCategoryData category;
        /// <summary>
        /// The type asset seen as a BasicItem, supplying name, icon, id, price and the quality
        /// applier.
        /// </summary>
        private BasicItem itemData;
        /// <summary>
        /// Holds the override when one is given, otherwise the type's default quality.
        /// </summary>
        private IWeaponQuality quality;
        /// <summary>
        /// Computed once in the constructor; stays 1 when no override was given.
        /// </summary>
        private float priceMultiplier;

        public int MinDamage { get { return itemData.QualityApplier.ApplyQuality(damage.MinDamage, quality.MaterialQuality); } }
        public int MaxDamage { get { return itemData.QualityApplier.ApplyQuality(damage.MaxDamage, quality.MaterialQuality); } }
        public int AntiArmor { get { return itemData.QualityApplier.ApplyQuality(damage.AntiArmor, quality.MaterialQuality); } }
        public float Handiness { get { return itemData.QualityApplier.ApplyQuality(category.Handiness, quality.CraftingQuality); } }
        public int Reach { get { return category.Reach; } }
        public WeaponSkillType SkillType { get { return category.SkillType; } }
        public int MaterialQuality { get { return quality.MaterialQuality; } }
        public int CraftingQuality { get { return quality.CraftingQuality; } }
        public string ItemId { get { return itemData.ItemId; } }
        public EquipmentType EqType { get { return weaponType; } }
        public bool IsReal { get { return true; } }

        public string DisplayName()
        {
            return itemData.ItemName;
        }

        public Sprite Icon()
        {
            return itemData.Icon;
        }

        public int Price()
        {
            return itemData.FullPrice(priceMultiplier);
        }

        public string Description()
        {
            return string.Empty;
        }

        public void PublishImage(IItemPicture picture, Sprite defaultIcon)
        {
            // Falls back to the caller's icon when the type asset has none; both quality numbers
            // are shown as text.
            Sprite icon = Icon() ?? defaultIcon;
            picture.PublishItem(icon, CraftingQuality.ToString(), MaterialQuality.ToString());
        }

        public IEnclosedExemptPenaltyTracker MakeEnclosedExemptPenaltyTracker(ISpatialSettings spatialSettings, bool isEnclosedSpace)
        {
            // Only a weapon whose skill is enclosed-exempt and whose reach is not a phalanx reach
            // gets a real tracker, seeded with whether the space is enclosed; every other weapon
            // gets the null tracker.
            if (spatialSettings.IsEnclosedExemptWeapon(SkillType) && !spatialSettings.IsPhalanxWeapon(Reach))
            {
                return new EnclosedExemptPenaltyTracker(isEnclosedSpace);
            }

            return new NullEnclosedExemptPenaltyTracker();
        }

        /// <summary>
        /// With no override the price is unscaled (1). Otherwise the type's two price multiplier
        /// settings each compare the default quality with the override's, and
        /// ItemUtils.CombinePriceMultiplier merges the crafting and material results.
        /// </summary>
        private float CalculatePriceMultiplier(WeaponTypeData typeData, IWeaponQuality modQuality)
        {
            if (modQuality == null)
            {
                return 1f;
            }

            float craftingQualityMultCraft = typeData.CraftingQualityPriceMult.CalculateMultiplier(typeData.Quality.CraftingQuality, modQuality.CraftingQuality);
            return ItemUtils.CombinePriceMultiplier(craftingQualityMultCraft, typeData.MaterialQualityPriceMult.CalculateMultiplier(typeData.Quality.MaterialQuality, modQuality.MaterialQuality));
        }

        public Weapon(WeaponTypeData typeData, IWeaponQuality modQuality)
        {
            this.weaponType = typeData.WeaponType;
            this.damage = typeData.Damage;
            this.category = typeData.Category;
            this.itemData = typeData;
            this.quality = modQuality ?? typeData.Quality;
            // Uses modQuality itself rather than the chosen quality, so a null override gives
            // multiplier 1 while quality falls back to the default.
            this.priceMultiplier = CalculatePriceMultiplier(typeData, modQuality);
        }
    }
}
