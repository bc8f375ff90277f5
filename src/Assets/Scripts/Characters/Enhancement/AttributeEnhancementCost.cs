/*
 * Prices the next step of an attribute. The value is divided by valueDivisor and squared, then
 * floored. The result is multiplied by a factor that grows every stepIncrease steps above the
 * initial value. An extra or ultra multiplier applies at high values. At or above the maximum the
 * cost is zero.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class AttributeEnhancementCost : ScriptableObject
    {
        [SerializeField]
        [Tooltip("The current attribute value is divided by this before being squared")]
        private int valueDivisor;
        [SerializeField]
        [Tooltip("A significant increase in cost happens after this number of steps after the initial value")]
        private int stepIncrease;
        [SerializeField]
        [Tooltip("To go above this value, the cost is further increased")]
        private int extraCostThreshold;
        [SerializeField]
        [Tooltip("To go above this value, the cost is extremely high")]
        private int ultraCostThreshold;
        [SerializeField]
        [Tooltip("Cost multiplier above the extraCostThreshold")]
        private int extraCostMultiplier;
        [SerializeField]
        [Tooltip("Cost multiplier above the ultraCostThreshold")]
        private int ultraCostMultiplier;
        public int CalculateCost(int initialValue, int currentValue, int maxValue)
        {
            int cost = 0;
            // Zero at the cap; AttributeEnhancement also blocks increases there through
            // IsLimitReached.
            if (currentValue >= maxValue)
                return cost;

            float exponentialBase = Mathf.Pow(((float)currentValue / valueDivisor), 2);
            // Integer division: with stepIncrease 3, zero to two steps above the initial value
            // give factor 1, and three to five give factor 2.
            int costMultiplier = 1 + (currentValue - initialValue) / stepIncrease;
            // Example: divisor 2, initial 10, current 14, step 3 gives floor(7²) = 49 × 2 = 98
            // before the thresholds.
            int baseCost = Mathf.FloorToInt(exponentialBase) * costMultiplier;
            cost = baseCost;
            // Ultra is checked first, so a value past both thresholds gets only the ultra
            // multiplier.
            if (currentValue >= ultraCostThreshold)
            {
                cost *= ultraCostMultiplier;
            }
            else if (currentValue >= extraCostThreshold)
            {
                cost *= extraCostMultiplier;
            }
            return cost;
        }
        private void OnValidate()
        {

        }
    }
}
