/*
 * Tuning that controls how attacker skill cuts through armor cover. Normal and soft-spot strikes
 * each have their own multiplier and their own skill level at or below which nothing is reduced.
 * It also holds the soft-spot attack multiplier and the cap on armor cover. The class only stores
 * these values and exposes them read-only through IArmorBypassSettings; it computes nothing
 * itself.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Settings
{
    [CreateAssetMenu(fileName = "ArmorBypassSettings", menuName = "Dorvevan/Combat/Settings/ArmorBypass")]
    public class ArmorBypassSettings : ScriptableObject, IArmorBypassSettings
    {

        [SerializeField, TooltipAttribute("The higher this value, the more an armor cover will be reduced depending on the attacker skill")] 
        private float normalMultiplier;
        [SerializeField, TooltipAttribute("Used in soft spot strikes. The higher this value, the more an armor cover will be reduced depending on the attacker skill. This should be higher than the normal multiplier")]
        private float softSpotMultiplier;

        [SerializeField, TooltipAttribute("At this skill level or below, no armor reduction"), Space(10)]
        private int normalUnskilledLevel;
        [SerializeField, TooltipAttribute("Used in soft spot strikes; at this skill level or below, no armor reduction")]
        private int softSpotUnskilledLevel;

        [SerializeField, TooltipAttribute("Attack score will be multiplied by this value on soft spot strikes"), Space(10)]
        private float softSpotAttackCoeff;
        /// <summary>
        /// This is the only field with a non-zero default; every other value starts at zero until
        /// it is set in the asset.
        /// </summary>
        [SerializeField] private float maxArmorCover = 100;

        public float NormalMultiplier => normalMultiplier;
        public int NormalUnskilledLevel => normalUnskilledLevel;
        public float SoftSpotMultiplier => softSpotMultiplier;
        public int SoftSpotUnskilledLevel => softSpotUnskilledLevel;
        public float MaxArmorCover => maxArmorCover;
        public float SoftSpotAttackCoeff => softSpotAttackCoeff;
    }
}
