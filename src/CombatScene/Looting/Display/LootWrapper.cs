/*
 * Pairs the display wrappers of the loot items with the loot's money amount, handed from
 * LootWrapperMaker to the looting screen. Both are set once in the constructor, since the setters
 * are private.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Inventory.UI.Items;

namespace Vellezo.Dorvevan.Combat.Looting.Display
{
    public class LootWrapper
    {
        private IEnumerable<IItemWrapper> items;
        private int money;

        public LootWrapper(IEnumerable<IItemWrapper> items, int money)
        {
            this.Items = items;
            this.Money = money;
        }

        public IEnumerable<IItemWrapper> Items
        {
            get => items;
            private set => items = value;
        }

        public int Money
        {
            get => money;
            private set => money = value;
        }
    }
}
