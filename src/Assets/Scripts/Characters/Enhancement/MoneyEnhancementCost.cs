/*
 * Prices the next unit of money. With lowCostLimit 3 and minCost 2, offsets 0 to 3 above the start
 * cost 2 each, offset 4 costs 4, and offset 5 costs 6.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class MoneyEnhancementCost : ScriptableObject
    {
        [SerializeField]
        [Tooltip("How much money can be added at min cost")]
        private int lowCostLimit;
        [SerializeField]
        [Tooltip("Lowest money enhancement cost")]
        private int minCost;

        public int CalculateCost(int initialValue, int currentValue)
        {
            return minCost * Mathf.Max(currentValue - initialValue - lowCostLimit + 1, 1);
        }
    }
}
