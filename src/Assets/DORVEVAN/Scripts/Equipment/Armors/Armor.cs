/*
 * A runtime armor item built from type data plus optional overrides for cover, material quality
 * and penalties. The constructor uses each override when one is given and the type's value
 * otherwise, then prices the result. Each override yields a multiplier by comparing its values
 * with the type's through the type's price multipliers, and a missing override yields 1. The three
 * multipliers are merged with ItemUtils.CombinePriceMultiplier. Protection values are derived on
 * every read by applying the material quality to the base protection through the quality applier.
 */
using Vellezo.Dorvevan.Inventory.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Armors
{
    public class Armor : IItem
    {
        private readonly EquipmentType armorType;
        private readonly IArmorCover cover;
        private readonly ProtectionData protection;
        private readonly BasicItem itemData;
        private readonly int materialQuality;
        private readonly float priceMultiplier;
        private readonly bool isMetal;

        /// <summary>
        /// Unlike the other fields this one has a public setter. Assigning it later leaves the
        /// price multiplier computed in the constructor unchanged.
        /// </summary>
        private IArmorPenalty penalties;

        public Armor(ArmorTypeData typeData, IArmorCover modCover, int? modMQ, IArmorPenalty modPenalties)
        {
            armorType = typeData.ArmorType;
            protection = typeData.Protection;
            itemData = typeData;
            this.cover = modCover == null ? typeData.Cover : modCover;
            // The override replaces the type's quality. For example, type quality 3 with modMQ 5
            // gives 5, and the quality multiplier compares 3 with 5.
            materialQuality = modMQ == null ? typeData.MaterialQuality : (int)modMQ;
            Penalties = modPenalties == null ? typeData.Penalties : modPenalties;
            isMetal = typeData.IsMetal;

            // Priced from the raw override arguments, not from the resolved fields, so each helper
            // returns 1 when its override is null.
            priceMultiplier = TotalPriceMultiplier(
                CalculatePriceMultiplier(typeData, modCover),
                CalculatePriceMultiplier(typeData, modPenalties),
                CalculatePriceMultiplier(typeData, modMQ)
            );
        }

        public int HeadCover => cover.Head;
        public int NeckCover => cover.Neck;
        public int TorsoCover => cover.Torso;
        public int ArmCover => cover.Arm;
        public int LegCover => cover.Leg;
        public int GroinCover => cover.Groin;

        /// <summary>
        /// Recomputed on each access from the base protection and the current MaterialQuality;
        /// nothing is cached.
        /// </summary>
        public int DamageProtection => itemData.QualityApplier.ApplyQuality(protection.DamageProtection, MaterialQuality);
        public int AntiArmorResistance => itemData.QualityApplier.ApplyQuality(protection.AntiArmorResistance, MaterialQuality);
        public int MaterialQuality => materialQuality;

        public string ItemId => itemData.ItemId;

        public EquipmentType EqType => armorType;

        public IArmorPenalty Penalties { get => penalties; set => penalties = value; }

        public bool IsMetal => isMetal;

        // INTERFACE IItem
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

        public void PublishImage(IItemPicture picture, Sprite defaultIcon)
        {
            // Publishes this armor's own icon with an empty second text and the material quality
            // as text, so quality 5 gives "5".
            picture.PublishItem(Icon(), string.Empty, MaterialQuality.ToString());
        }


        // PRIVATE
        // Price multiplier


        private float CalculatePriceMultiplier(ArmorTypeData typeData, IArmorCover modCover)
        {
            if (modCover == null) {
                return 1;
            }

            // Compares the type value with the override value for each body part in turn (head,
            // neck, torso, arm, groin, leg) and folds each result into the running multiplier.
            var result = typeData.CoverPriceMult.CalculateMultiplier(typeData.Cover.Head, modCover.Head);
            result = ItemUtils.CombinePriceMultiplier(
                result,
                typeData.CoverPriceMult.CalculateMultiplier(typeData.Cover.Neck, modCover.Neck));
            result = ItemUtils.CombinePriceMultiplier(
                result,
                typeData.CoverPriceMult.CalculateMultiplier(typeData.Cover.Torso, modCover.Torso)
            );
            result = ItemUtils.CombinePriceMultiplier(
                result,
                typeData.CoverPriceMult.CalculateMultiplier(typeData.Cover.Arm, modCover.Arm)
            );
            result = ItemUtils.CombinePriceMultiplier(
                result,
                typeData.CoverPriceMult.CalculateMultiplier(typeData.Cover.Groin, modCover.Groin)
            );
            result = ItemUtils.CombinePriceMultiplier(
                result,
                typeData.CoverPriceMult.CalculateMultiplier(typeData.Cover.Leg, modCover.Leg)
            );

            return result;
        }

        private float CalculatePriceMultiplier(ArmorTypeData typeData, IArmorPenalty modPenalties)
        {
            if (modPenalties == null) {
                return 1;
            }

            // Penalties use the type's reverse price multiplier, comparing awareness first and
            // then quickness.
            var result = typeData.PenaltiesPriceMult.CalculateMultiplier(typeData.Penalties.Awareness, modPenalties.Awareness);
            result = ItemUtils.CombinePriceMultiplier(
                result,
                typeData.PenaltiesPriceMult.CalculateMultiplier(typeData.Penalties.Quickness, modPenalties.Quickness)
            );

            return result;
        }

        private float CalculatePriceMultiplier(ArmorTypeData typeData, int? modMQ)
        {
            if (modMQ == null) {
                return 1;
            }

            // Compares the type's default quality with the override, for example 3 against 5. The
            // cast cannot throw because a null override has already returned 1.
            return typeData.QualityPriceMult.CalculateMultiplier(typeData.MaterialQuality, (int)modMQ);
        }

        private float TotalPriceMultiplier(float coverMultiplier, float penaltiesMultiplier, float qualityMultiplier)
        {
            // Combined pairwise: cover with penalties first, then that result with quality.
            var result = ItemUtils.CombinePriceMultiplier(coverMultiplier, penaltiesMultiplier);
            result = ItemUtils.CombinePriceMultiplier(result, qualityMultiplier);
            return result;
        }
    }
}
