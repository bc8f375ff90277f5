/*
 * Turns the gap between an item's default and current value into a price multiplier. It is linear
 * above the default and geometric below it.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Prices {
    [CreateAssetMenu(fileName = "PriceMultiplier", menuName = "Dorvevan/Equipment/Prices/Multiplier")]
    public class PriceMultiplier : ScriptableObject {
        [SerializeField]
        [Tooltip("Used when the current value is above the value defined as default for this item type")]
        protected float positiveMult;

        [SerializeField]
        [Tooltip("Used when the current value is below the value defined as default for this item type")]
        protected float negativeMult;

        public virtual float CalculateMultiplier(int defaultValue, int currentValue) {
            if(defaultValue == currentValue) {
                return 1f;
            } else if(defaultValue < currentValue) {
                // Default 5, current 7, positiveMult 0.1 gives 1 + 2 × 0.1 = 1.2.
                return 1f + (currentValue - defaultValue) * positiveMult;
            } else {
                // Default 5, current 3, negativeMult 0.8 gives 0.8 squared, which is 0.64.
                return Mathf.Pow(negativeMult, defaultValue - currentValue);
            }
        }
    }
}
