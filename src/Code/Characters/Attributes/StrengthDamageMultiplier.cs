/*
 * Maps a strength value to a damage multiplier through a piecewise-linear curve with three
 * segments: min to low, low to avg, and avg to max. GetDamageMultiplier picks the segment by
 * comparing the strength against lowStrength and avgStrength, then CoefficientByStrength
 * interpolates within that segment. GetDamage applies the multiplier to a base damage and never
 * returns less than minDamage.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Attributes
{
    [CreateAssetMenu(fileName = "StrengthDamageMultiplier", menuName = "Dorvevan/Character/StrengthDamageMultiplier")]
    public class StrengthDamageMultiplier : ScriptableObject, IAttributeDamageMultiplier
    {
        [Header("Min Value")]
        [SerializeField]
        int minStrength;
        [SerializeField]
        float minDamageMultiplier;

        [Header("Low Value")]
        [SerializeField]
        int lowStrength;
        [SerializeField]
        float lowDamageMultiplier;

        [Header("Average Value")]
        [SerializeField]
        int avgStrength;
        [SerializeField]
        float avgDamageMultiplier;

        [Header("Max Value")]
        [SerializeField]
        int maxStrength;
        [SerializeField]
        float maxDamageMultiplier;

        [Header("Constraints")]
        [Tooltip("Minimum possible damage after applying strength")]
        [SerializeField]
        int minDamage;


        #region IAttributeDamageMultiplier

        public float GetDamageMultiplier(int strengthValue)
        {
            // Mathf.Lerp clamps its factor to the 0 to 1 range. As a result, strength below
            // minStrength still gets minDamageMultiplier, and strength above maxStrength gets
            // maxDamageMultiplier.
            if (strengthValue < this.lowStrength)
            {
                return CoefficientByStrength(strengthValue, this.minStrength, this.lowStrength, this.minDamageMultiplier, this.lowDamageMultiplier);
            }
            if (strengthValue < this.avgStrength)
            {
                return CoefficientByStrength(strengthValue, this.lowStrength, this.avgStrength, this.lowDamageMultiplier, this.avgDamageMultiplier);
            }
            return CoefficientByStrength(strengthValue, this.avgStrength, this.maxStrength, this.avgDamageMultiplier, this.maxDamageMultiplier);
        }

        public int GetDamage(int strengthValue, int baseDamage)
        {
            // The product is floored before the minimum is applied. Example: base 5 with
            // multiplier 1.1 gives 5.5, which floors to 5, and with minDamage 1 the result stays
            // 5.
            return Mathf.Max(Mathf.FloorToInt(baseDamage * GetDamageMultiplier(strengthValue)), this.minDamage);
        }

        #endregion

        float CoefficientByStrength(int strength,
			int strIntervalMin, int strIntervalMax, float coeffIntervalMin, float coeffIntervalMax)
        {
            // Example: low 8 at 1.0 and avg 12 at 1.2, with strength 10, give a factor of 2/4 =
            // 0.5 and a multiplier of 1.1. The two ends of a segment must differ, or the division
            // is by zero.
            return Mathf.Lerp(coeffIntervalMin, coeffIntervalMax, (float)(strength - strIntervalMin) / (strIntervalMax - strIntervalMin));
        }
    }
}
