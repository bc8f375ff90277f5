/*
 * Holds one attribute's starting and enhanced value and moves the enhanced value one step at a
 * time. Each step charges or refunds points through the helper. A step costs what the helper
 * returns for the value before the step. The enhanced value never drops below the initial value.
 */
namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class AttributeEnhancement : IIncreasableEnhancement
    {
        private int initialValue;
        private int enhancedValue;
        private IAttributeEnhancementHelper helper;

        public AttributeEnhancement(int initialValue, IAttributeEnhancementHelper helper)
        {
            this.initialValue = initialValue;
            enhancedValue = initialValue;
            this.helper = helper;
        }

        #region IIncreasableEnhancement Interface
        public int InitialValue => initialValue;
        public int EnhancedValue => enhancedValue;
        /// <summary>
        /// Price of the next increase, taken from the current enhanced value.
        /// </summary>
        public int GetCost()
        {
            return helper.GetCost(initialValue, enhancedValue);
        }

        public bool CanIncrease()
        {
            // Both conditions are needed: enough remaining points, and the enhanced value still
            // below the helper's limit.
            return helper.HasEnoughPoints(GetCost()) && !helper.IsLimitReached(enhancedValue);
        }
        public bool CanDecrease()
        {
            return enhancedValue > initialValue;
        }
        public void Increase()
        {
            if (CanIncrease())
            {
                var cost = helper.GetCost(initialValue, enhancedValue);
                helper.SpendPoints(cost);
                enhancedValue++;
            }
        }
        public void Decrease()
        {
            if (CanDecrease())
            {
                // The pre-decrement prices the step being undone; undoing 10→11 prices at 10, the
                // same amount Increase charged for it.
                var cost = helper.GetCost(initialValue, --enhancedValue);
                helper.SpendPoints(-cost);
            }
        }
        #endregion               
    }

    /// <summary>
    /// Shared contract for stepwise purchases, implemented by both attribute and money
    /// enhancements.
    /// </summary>
    public interface IIncreasableEnhancement
    {
        public int InitialValue { get; }
        public int EnhancedValue { get; }
        public bool CanIncrease();
        public bool CanDecrease();
        public void Increase();
        public void Decrease();
        public int GetCost();
    }
}
