/*
 * Price multiplier for values where lower is better. It swaps the arguments, so default 5 and
 * current 3 take the linear branch and give 1 + 2 × positiveMult.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Prices {
    [CreateAssetMenu(fileName = "ReversePriceMultiplier", menuName = "Dorvevan/Equipment/Prices/ReverseMultiplier")]
    public class ReversePriceMultiplier : PriceMultiplier {
        public override float CalculateMultiplier(int defaultValue, int currentValue) {
            return base.CalculateMultiplier(currentValue, defaultValue);
        }
    }
}
