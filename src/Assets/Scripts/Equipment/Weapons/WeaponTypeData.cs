/*
 * Weapon definition asset extending BasicItem with a category, damage data, a default quality, an
 * equipment type and two price multiplier settings, one per quality kind. Weapon reads all of
 * these in its constructor; the default quality is internal, so only this assembly can read it.
 */
using Vellezo.Dorvevan.Equipment.Prices;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Weapons
{
    [CreateAssetMenu(fileName = "WeaponType", menuName = "Dorvevan/Equipment/Weapon/Type")]
    public class WeaponTypeData : BasicItem
    {
        [SerializeField]
        private WeaponCategoryData category;
        [SerializeField]
        private DamageData damage;
        [SerializeField]
        private WeaponQuality quality;
        [SerializeField]
        private EquipmentType weaponType;
        [SerializeField]
        private PriceMultiplier materialQualityPriceMult;
        [SerializeField]
        private PriceMultiplier craftingQualityPriceMult;

        public WeaponCategoryData Category => category;
        public DamageData Damage => damage;
        public EquipmentType WeaponType => weaponType;
        public PriceMultiplier MaterialQualityPriceMult => materialQualityPriceMult;
        public PriceMultiplier CraftingQualityPriceMult => craftingQualityPriceMult;
        internal WeaponQuality Quality => quality;
    }
}
