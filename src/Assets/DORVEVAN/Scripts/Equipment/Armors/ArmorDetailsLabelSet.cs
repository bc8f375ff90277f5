/*
 * An asset holding the text labels for an armor details view. It has section titles for cover,
 * protection, penalties, material quality and price, one title per cover body part and per
 * penalty, and the caption for the wear button. Each serialized string is exposed unchanged
 * through a read-only property with no setter, so the values come from the asset alone.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Armors
{
    public class ArmorDetailsLabelSet : ScriptableObject
    {
        [Space(10)]
        [SerializeField]
        private string coverTitle;

        /// <summary>
        /// One title per body part, matching the six cover values that ArmorCover and Armor expose.
        /// </summary>
        [SerializeField]
        private string headTitle;

        [SerializeField]
        private string neckTitle;

        [SerializeField]
        private string torsoTitle;

        [SerializeField]
        private string armTitle;

        [SerializeField]
        private string groinTitle;

        [SerializeField]
        private string legTitle;

        /// <summary>
        /// Titles for the two protection values Armor exposes, DamageProtection and
        /// AntiArmorResistance.
        /// </summary>
        [Space(10)]
        [SerializeField]
        private string damageProtectionTitle;

        [SerializeField]
        private string antiArmorResistanceTitle;

        [Space(10)]
        [SerializeField]
        private string penaltyTitle;

        /// <summary>
        /// Titles matching the two IArmorPenalty values, awareness and quickness.
        /// </summary>
        [SerializeField]
        private string awarenessTitle;

        [SerializeField]
        private string quicknessTitle;

        [Space(10)]
        [SerializeField]
        private string materialQualityTitle;


        [SerializeField]
        private string priceTitle;
        
        [Space(10)]
        [SerializeField]
        [Tooltip("Text to use for the wear armor button")]
        private string wearVerb;

        // PUBLIC
        public string CoverTitle => coverTitle;
        public string HeadTitle => headTitle;
        public string NeckTitle => neckTitle;
        public string TorsoTitle => torsoTitle;
        public string ArmTitle => armTitle;
        public string GroinTitle => groinTitle;
        public string LegTitle => legTitle;

        public string DamageProtectionTitle => damageProtectionTitle;
        public string AntiArmorResistanceTitle => antiArmorResistanceTitle;

        public string PenaltyTitle => penaltyTitle;
        public string AwarenessTitle => awarenessTitle;
        public string QuicknessTitle => quicknessTitle;

        public string MaterialQualityTitle => materialQualityTitle;

        public string PriceTitle => priceTitle;

        public string WearVerb => wearVerb;



        // UNITY
        private void OnValidate()
        {
        }
    }
}
