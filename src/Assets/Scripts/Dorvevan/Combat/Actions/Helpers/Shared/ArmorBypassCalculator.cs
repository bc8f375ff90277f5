/*
 * Works out how much armor cover is left once the attacker's weapon skill is taken into account,
 * and decides whether a hit gets past armor. The public RealCover chooses either the soft-spot or
 * the normal multiplier and unskilled level from ArmorBypassSettings, and the private overload
 * does the arithmetic.
 */
using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Shared
{
    [CreateAssetMenu(fileName = "ArmorBypassCalculator", menuName = "Dorvevan/Single/Combat/ArmorBypassCalculator")]
    public class ArmorBypassCalculator : ScriptableObject
    {
        #region Public API
        public float RealCover(int wpSkillLevel, float cover, bool softSpotStrike)
        {
            if (softSpotStrike) {
                return RealCover(wpSkillLevel, cover, settings.SoftSpotMultiplier, settings.SoftSpotUnskilledLevel);
            }

            return RealCover(wpSkillLevel, cover, settings.NormalMultiplier, settings.NormalUnskilledLevel);
        }

        public float NormalizedRealCover(int wpSkillLevel, float cover, bool softSpotStrike)
        {
            // Dividing by 100 maps a cover of 40 to 0.4.
            return RealCover(wpSkillLevel, cover, softSpotStrike) / 100f;
        }

        public bool ArmorBypassRoll(float overcome)
        {
            // An overcome value of zero always bypasses, without drawing a random number.
            if (Mathf.Approximately(overcome, 0f)) {
                return true;
            }

            // Draws a value between 0 and the maximum cover and bypasses when the draw exceeds
            // overcome, so a larger overcome makes a bypass less likely.
            return Rng.RandomLocator.RandomGenerator.RollInterval(0f, settings.MaxArmorCover) > overcome;
        }
        #endregion

        #region Members

        [SerializeField] private ArmorBypassSettings settings;

        private float RealCover(int wpSkillLevel, float cover, float multiplier, int unskilledLevel)
        {
            // Cover at or above the maximum is returned as the maximum and cannot be reduced by
            // skill.
            if (cover >= settings.MaxArmorCover) {
                return settings.MaxArmorCover;
            }

            if(wpSkillLevel < unskilledLevel) {
                return cover;
            }

            // Each skill level above the unskilled level removes multiplier points of cover,
            // floored at 0; e.g. skill 7, unskilled level 3, multiplier 5 and cover 40 give 40 -
            // 20 = 20.
            return Mathf.Max(cover - ((wpSkillLevel - unskilledLevel) * multiplier), 0f);
        }

        #endregion
    }
}
