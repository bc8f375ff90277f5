/*
 * Event data listing the item wrappers affected by an inventory change; the sequence is kept as
 * passed and is set only by the constructor.
 */
using Vellezo.Dorvevan.Equipment;
using System;
using System.Collections.Generic;
using Vellezo.Dorvevan.Inventory.UI.Items;

namespace Vellezo.Dorvevan.Inventory.CustomEvents {
public class InventoryEventArgs: EventArgs {
    public InventoryEventArgs(IEnumerable<IItemWrapper> affectedItems) {
        AffectedItems = affectedItems;
    }

    public IEnumerable<IItemWrapper> AffectedItems { get; private set; }
}
}
