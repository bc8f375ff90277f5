/*
 * Adapter that supplies an attribute enhancement's rules. The limit and cost come from the limits
 * settings and the cost asset, while point checks and spending go to the shared tracker.
 */
using Vellezo.Dorvevan.Combat.Settings;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class AttributeEnhancementHelper : IAttributeEnhancementHelper
    {
        IEnhancementPointsTracker pointsTracker;
        ICharacterLimitsSettings limitsSettings;
        AttributeEnhancementCost costCalculator;
        public AttributeEnhancementHelper(IEnhancementPointsTracker pointsTracker, ICharacterLimitsSettings limitsSettings, AttributeEnhancementCost costCalculator)
        {
            this.pointsTracker = pointsTracker;
            this.limitsSettings = limitsSettings;
            this.costCalculator = costCalculator;
        }
        /// <summary>
        /// At or above MaxValue counts as reached; since the check runs before incrementing, the
        /// enhanced value can reach MaxValue exactly.
        /// </summary>
        public bool IsLimitReached(int attributeValue)
        {
            return attributeValue >= limitsSettings.MaxValue;
        }
        public int GetCost(int initialValue, int enhancedValue)
        {
            return costCalculator.CalculateCost(initialValue, enhancedValue, limitsSettings.MaxValue);
        }
        public bool HasEnoughPoints(int cost)
        {
            return pointsTracker.Remaining >= cost;
        }
        /// <summary>
        /// Negative quantities refund points; AttributeEnhancement.Decrease passes -cost.
        /// </summary>
        public void SpendPoints(int quantity)
        {
            pointsTracker.Spent += quantity;
        }
    }
}
