/*
 * Turns a charisma value into a price growth coefficient and applies it to base prices.
 * SetGrowthCoefficient has to run first, because the coefficient starts at zero and prices would
 * equal base prices.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Shop
{
    /// <summary>
    /// Shop prices: the base price grows by a coefficient that lowers with the player's charisma
    /// </summary>
    [CreateAssetMenu(fileName = "PriceInflater", menuName = "Dorvevan/Lull/Shop/PriceInflater")]
    public class PriceInflater : ScriptableObject, IPriceInflater
    {
        [SerializeField, Tooltip("Price growth for a player without charisma (0.5 means a 50% higher price)")]
        private float maxGrowth;
        [SerializeField, Tooltip("The growth is lowered by this value for each charisma point")]
        private float growthReductionPerCharisma;
        [SerializeField, Tooltip("The growth will never be below this value")]
        private float minGrowth;

        private float growthCoefficient;

        public void SetGrowthCoefficient(int charisma)
        {
            // Example: maxGrowth 0.5, reduction 0.02 and charisma 10 give about 0.3. With
            // minGrowth 0.1 and charisma 30, the result 0.5 - 0.6 = -0.1 is raised to 0.1.
            growthCoefficient = Mathf.Max(minGrowth, maxGrowth - charisma * growthReductionPerCharisma);
        }

        public int InflatedPrice(int basePrice)
        {
            // Base 10 with coefficient 0.25 gives 12.5, which Mathf.RoundToInt turns into 12
            // because halves go to the even number.
            return Mathf.RoundToInt(basePrice * (1f + growthCoefficient));
        }

        private void OnValidate()
        {
        }
    }
}
