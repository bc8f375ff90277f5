/*
 * Dictionary of item type assets keyed by their ItemId, filled from a sequence at construction.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;

namespace Vellezo.Dorvevan.Equipment.Database {
    public class ItemTypeDb<T> : Dictionary<string, T> where T : BasicItem {
        public ItemTypeDb(IEnumerable<T> items) {
            this.AddItemTypes(items);
        }

        public void AddItemType(T item) {
            // Dictionary.Add throws on a duplicate or null ItemId, so two assets sharing an id
            // stop the whole build.
            this.Add(item.ItemId, item);
        }

        public void AddItemTypes(IEnumerable<T> items) {
            foreach(var item in items) {
                this.AddItemType(item);
            }
        }
    }
}
