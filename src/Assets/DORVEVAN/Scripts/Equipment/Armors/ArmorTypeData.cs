/*
 * An asset holding a kind of armor's defaults: cover, protection, material quality, penalties,
 * equipment type and the metal flag. It also holds the price multipliers Armor uses to reprice
 * overrides. Because it extends BasicItem, Armor also uses it as its item data for name, icon, id,
 * price and quality applier.
 */
using Vellezo.Dorvevan.Equipment.Prices;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Armors
{
    [CreateAssetMenu(fileName = "ArmorType", menuName = "Dorvevan/Equipment/Armor/Type")]
    public class ArmorTypeData : BasicItem
    {
        [SerializeField]
        [Tooltip("This represents the default cover values for this piece of armor")]
        private ArmorCover cover;

        [SerializeField]
        private ProtectionData protection;

        [SerializeField]
        private int materialQuality;

        [SerializeField]
        private ArmorPenalty penalties;


        [SerializeField]
        private EquipmentType armorType;

        [SerializeField]
        [Tooltip("Indicates if the armor is made of metal. Will determine, for example, " +
            "which sound to play when it's hit")]
        private bool isMetal;

        /// <summary>
        /// Armor reads each of these only when the matching override is given; without that
        /// override the matching multiplier is 1.
        /// </summary>
        [Space(10)]
        [SerializeField]
        private PriceMultiplier qualityPriceMult;

        [SerializeField]
        private PriceMultiplier coverPriceMult;

        [SerializeField]
        private ReversePriceMultiplier penaltiesPriceMult;


        // PUBLIC
        public ArmorCover Cover => cover;

        public ProtectionData Protection => protection;

        public int MaterialQuality => materialQuality;

        public EquipmentType ArmorType => armorType;

        public ArmorPenalty Penalties => penalties;
        public bool IsMetal => isMetal;

        public PriceMultiplier QualityPriceMult => qualityPriceMult;

        public PriceMultiplier CoverPriceMult => coverPriceMult;

        public ReversePriceMultiplier PenaltiesPriceMult => penaltiesPriceMult;
    }
}
