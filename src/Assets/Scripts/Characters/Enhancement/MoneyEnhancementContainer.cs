/*
 * Wraps a MoneyEnhancement seeded with the pouch's wealth. When applied, it changes the player's
 * money by the amount bought rather than setting it; for example, initial 50 enhanced to 58 adds
 * 8.
 */
using Vellezo.Dorvevan.Inventory;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class MoneyEnhancementContainer : IEnhancementApplier
    {
        private MoneyEnhancement enhancement;
        public MoneyEnhancementContainer(MoneyPouch initialMoneyPouch, IEnhancementPointsTracker pointsTracker, MoneyEnhancementCost costCalculator)
        {
            enhancement = new MoneyEnhancement(initialMoneyPouch.Wealth, pointsTracker, costCalculator);
        }
        public MoneyEnhancement Enhancement => enhancement;

        #region IEnhancementApplier Members
        public void ApplyEnhancement(IPlayer player)
        {
            player.Money.ChangeMoney(enhancement.EnhancedValue - enhancement.InitialValue);
        }
        #endregion
    }
}
