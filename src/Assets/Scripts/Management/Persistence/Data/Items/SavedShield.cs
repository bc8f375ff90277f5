/*
 * Saved shield that records only the item id it inherits from SavedItem.
 */
using System;

namespace Vellezo.Dorvevan.Management.Persistence.Data.Items
{
    [Serializable]
    public class SavedShield : SavedItem
    {
        public SavedShield(string itemId) : base(itemId)
        {
        }
    }
}
