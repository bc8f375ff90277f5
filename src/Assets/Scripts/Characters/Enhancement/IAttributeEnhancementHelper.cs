/*
 * Contract for attribute enhancement: checking a value's limit, costing a change, and checking and
 * spending points.
 */
namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public interface IAttributeEnhancementHelper
    {
        bool IsLimitReached(int attributeValue);
        int GetCost(int initialValue, int enhancedValue);
        bool HasEnoughPoints(int cost);
        void SpendPoints(int quantity);
    }
}
