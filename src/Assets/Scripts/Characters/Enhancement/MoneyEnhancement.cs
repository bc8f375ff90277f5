/*
 * Lets the player buy extra money one unit at a time from the shared point pool. Each unit is
 * priced by MoneyEnhancementCost from how far the amount already is above the start. Unlike
 * attributes, there is no upper limit; only the remaining points stop increases.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class MoneyEnhancement : IIncreasableEnhancement
    {
        private IEnhancementPointsTracker pointsTracker;
        private MoneyEnhancementCost costCalculator;
        private int initialValue;
        private int enhancedValue;
        public MoneyEnhancement(int initialValue, IEnhancementPointsTracker pointsTracker, MoneyEnhancementCost costCalculator)
        {
            this.initialValue = initialValue;
            enhancedValue = initialValue;
            this.pointsTracker = pointsTracker;
            this.costCalculator = costCalculator;
        }

        #region IIncreasableEnhancement Members
        public int InitialValue => initialValue;
        public int EnhancedValue => enhancedValue;

        public int GetCost()
        {
            return costCalculator.CalculateCost(initialValue, enhancedValue);
        }

        public bool CanIncrease()
        {
            return pointsTracker.Remaining >= GetCost();
        }

        public bool CanDecrease()
        {
            return enhancedValue > initialValue;
        }

        public void Increase()
        {
            if (CanIncrease())
            {
                // Charged before the increment, so each unit is priced at the offset it starts
                // from.
                pointsTracker.Spent += GetCost();
                enhancedValue++;
            }
        }

        public void Decrease()
        {
            if(CanDecrease())
            {
                // Steps down first, then refunds the cost of the unit being removed, matching what
                // Increase charged for it.
                var cost = costCalculator.CalculateCost(initialValue, --enhancedValue);
                pointsTracker.Spent -= cost;
            }
        }
        #endregion
    }
}
