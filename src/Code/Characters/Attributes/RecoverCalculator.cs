/*
 * A tunable asset that turns an attribute value into a recovery chance and a recovered quantity.
 * The chance starts at baseChance plus the attribute divided by chanceDivisor, and is then scaled
 * by the fatigue and mood coefficients from the referenced controllers. After more than
 * minFailures consecutive failures below maximum fatigue, each further failure adds a bonus that
 * shrinks as fatigue rises. Neither result is clamped, so the chance can go above 1.
 */
using Vellezo.Dorvevan.Characters.Stats;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Attributes
{
    [CreateAssetMenu(fileName = "RecoverCalculator", menuName = "Dorvevan/Character/RecoverCalculator")]
    public class RecoverCalculator: ScriptableObject
    {
        [Header("Recovery Chance")]
        [Tooltip("This is the minimum recovery chance, no matter how bad the character's values are")]
        [SerializeField]
        [Range(0, 1)]
        float baseChance;

        [Tooltip("The character's values will be divided by this when calculating the recovery chance")]
        [SerializeField]
        float chanceDivisor;
        
        [SerializeField]
        FatigueController fatigueController;

        [SerializeField]
        MoodController moodController;
        
        [Space(10)]
        [Header("Chances increase")]
        [Tooltip("Above this number of failures, the chance of success is increased")]
        [SerializeField]
        int minFailures;

        [Tooltip("After min failures, the chance is increased by this value, reduced by the current level of fatigue")]
        [SerializeField]
        [Range(0, 1)]
        float baseChanceIncrease;
        
        [Space(10)]
        [Header("Recovered Qty")]
        [SerializeField]
        [Range(0, 1)]
        [Tooltip("This is the minimum recovered quantity, no matter how bad the character's values are")]
        float baseQuantity;

        [Tooltip("The character's values will be divided by this when calculating the recovered stance quantity")]
        [SerializeField]
        float quantityDivisor;


        public float Chance(float attrValue, int fatigueLevel, int mood, int consecutiveFailures)
        {
            // Example: baseChance 0.2, attribute 12 and chanceDivisor 40 give 0.2 + 0.3 = 0.5; a
            // fatigue coefficient of 0.8 and a mood coefficient of 1 then make it 0.4.
            float chance = this.baseChance + (attrValue / this.chanceDivisor);
            chance *= this.fatigueController.GetFatigueCoefficient(fatigueLevel) * this.moodController.GetMoodCoefficient(mood);

            if ((consecutiveFailures > this.minFailures) && (fatigueLevel < StatSet.MaxFatigueLevel))
            {
                // Fatigue 0 divides the bonus by 1, while level n divides it by 2n. With
                // baseChanceIncrease 0.1, minFailures 3 and 5 failures, fatigue 0 adds 0.1 × 2 =
                // 0.2, and fatigue 2 adds 0.1 / 4 × 2 = 0.05.
                int fatigueTempering = (fatigueLevel > 0)? fatigueLevel * 2 : 1;
                chance += ((this.baseChanceIncrease / fatigueTempering) * (consecutiveFailures - this.minFailures));
            }
            Debug.Log("Recovery chance: " + chance);
            
            return chance;
        }

        public float RecoverQuantity(float attrValue)
        {
            // Example: baseQuantity 0.1, attribute 12 and quantityDivisor 60 give 0.1 + 0.2 = 0.3.
            // A zero divisor makes float division produce infinity or NaN rather than throw an
            // exception.
            return this.baseQuantity + (attrValue / this.quantityDivisor);
        }


        void OnValidate()
        {
        }
    }
}
