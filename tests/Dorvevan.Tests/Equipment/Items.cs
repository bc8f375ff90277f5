/*
 * Builds the item assets and inventories that the equipment, looting and combat tests share,
 * filling them field by field through Set the way the editor fills them. Armor and weapon types
 * carry fixed base values, quality 3 and the same price multipliers, with only ids, penalties and
 * prices passed in. Armor and Weapon wrap a type with no other features, and Inventory makes a
 * humanoid inventory with fists for its natural weapon.
 */
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Prices;
using Vellezo.Dorvevan.Equipment.Quality;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.Slots;
using UnityEngine;

namespace Dorvevan.Tests.Equipment
{
    // Item assets as the designers fill them in the editor.
    internal static class Items
    {
        /// <summary>
        /// Named after its type when no name is given, so every asset has a name.
        /// </summary>
        public static T Asset<T>(string name = null) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name ?? typeof(T).Name;
            return asset;
        }

        public static FeatureQualityApplier QualityApplier(int baseQuality) =>
            Asset<FeatureQualityApplier>("QualityApplier").Set("baseQuality", baseQuality);

        public static PriceMultiplier Multiplier(float positive, float negative) =>
            Asset<PriceMultiplier>("PriceMult").Set("positiveMult", positive).Set("negativeMult", negative);

        /// <summary>
        /// Each call makes new component assets, so tuning one type's cover, penalty or multiplier
        /// leaves other types alone. The base values are cover head 1, torso 4 and arm 2, damage
        /// protection 3 and material quality 3. Penalties are priced with the reverse multiplier
        /// and the other features with the plain one.
        /// </summary>
        public static ArmorTypeData ArmorType(string id, EquipmentType type, int awareness, int quickness, int basePrice = 100)
        {
            return Asset<ArmorTypeData>(id)
                .Set("itemId", id).Set("itemName", id).Set("basePrice", basePrice)
                .Set("qualityApplier", QualityApplier(3))
                .Set("armorType", type)
                .Set("materialQuality", 3)
                .Set("cover", Asset<ArmorCover>("Cover").Set("head", 1).Set("torso", 4).Set("arm", 2))
                .Set("protection", Asset<ProtectionData>("Protection").Set("damageProtection", 3).Set("antiArmorResistance", 2))
                .Set("penalties", Asset<ArmorPenalty>("Penalty").Set("awareness", awareness).Set("quickness", quickness))
                .Set("qualityPriceMult", Multiplier(0.2f, 0.8f))
                .Set("coverPriceMult", Multiplier(0.1f, 0.9f))
                .Set("penaltiesPriceMult", Asset<ReversePriceMultiplier>("PenaltyMult").Set("positiveMult", 0.1f).Set("negativeMult", 0.9f));
        }

        /// <summary>
        /// Only the type is given; the other features are left null.
        /// </summary>
        public static Armor Armor(string id, EquipmentType type, int awareness = 1, int quickness = 1) =>
            new Armor(ArmorType(id, type, awareness, quickness), null, null, null);

        /// <summary>
        /// A weapon of reach 2, handiness 0.5, damage 2 to 6 and material and crafting quality 3.
        /// It has a new category asset on each call, which LootingTests' Sword relies on when it
        /// sets the skill.
        /// </summary>
        public static WeaponTypeData WeaponType(string id, int basePrice = 50)
        {
            return Asset<WeaponTypeData>(id)
                .Set("itemId", id).Set("itemName", id).Set("basePrice", basePrice)
                .Set("qualityApplier", QualityApplier(3))
                .Set("weaponType", EquipmentType.Weapon)
                .Set("category", Asset<WeaponCategoryData>("Category").Set("reach", 2).Set("handiness", 0.5f))
                .Set("damage", Asset<DamageData>("Damage").Set("minDamage", 2).Set("maxDamage", 6).Set("antiArmor", 1))
                .Set("quality", Asset<WeaponQuality>("Quality").Set("materialQuality", 3).Set("craftingQuality", 3))
                .Set("materialQualityPriceMult", Multiplier(0.2f, 0.8f))
                .Set("craftingQualityPriceMult", Multiplier(0.2f, 0.8f));
        }

        public static Weapon Weapon(string id) => new Weapon(WeaponType(id), null);

        public static SlotDescriptor Slot(EquipmentType type) => new SlotDescriptor().Set("eqType", type);

        // The humanoid inventory template asset.
        public static InventoryMaker HumanoidMaker()
        {
            // One slot per equipment type; the leggings slot takes greaves and the javelin slot
            // takes throwing weapons.
            var maker = Asset<InventoryMaker>("HumanoidInventoryTpl");
            maker.HelmetTpl = Slot(EquipmentType.Helmet);
            maker.ArmorTpl = Slot(EquipmentType.Armor);
            maker.LeggingsTpl = Slot(EquipmentType.Greaves);
            maker.WeaponTpl = Slot(EquipmentType.Weapon);
            maker.ShieldTpl = Slot(EquipmentType.Shield);
            maker.JavelinTpl = Slot(EquipmentType.Throwing);
            return maker;
        }

        /// <summary>
        /// The fists, with damage 1 to 2, are the natural weapon an empty weapon slot falls back
        /// on.
        /// </summary>
        public static CharInventory Inventory() =>
            HumanoidMaker().MakeInventory(Asset<BodyParameters>("Fists").Set("minDamage", 1).Set("maxDamage", 2));
    }
}
