using System.Collections.Generic;

namespace Vellezo.Dorvevan.Inventory
{
    /// <summary>
    /// Storage of the items not in use of a slot
    /// </summary>
    public class Stash<T>
    {
        private List<T> items = new List<T>();

        public void AddItem(T item)
        {
            items.Add(item);
        }

        public void RemoveItem(T item)
        {
            // Removes only the first match. Items that are not present are ignored.
            items.Remove(item);
        }

        public IEnumerable<T> GetItems()
        {
            // Returns a copy, so the stash can be changed while the result is iterated.
            return items.ToArray();
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}
