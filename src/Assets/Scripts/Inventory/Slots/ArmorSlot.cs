/*
 * An equipment slot that holds one worn Armor piece plus a Stash for pieces taken off. Each
 * assignment to WornItem raises ArmorChange with the old and new pieces. Wear rejects armor of the
 * wrong EqType and does nothing for the piece already worn. Otherwise it moves the current piece
 * into the stash before wearing the new one.
 */
using UnityEngine;
using Vellezo.Dorvevan.Equipment.Armors;
using System;
using Vellezo.Dorvevan.Inventory.Slots.Events;

namespace Vellezo.Dorvevan.Inventory.Slots
{
    public class ArmorSlot : Slot
    {
        public event EventHandler<ArmorSlotEventArgs> ArmorChange;

        private Armor wornItem;
        public Armor WornItem
        {
            get { return wornItem; }
            private set
            {
                var oldArmor = wornItem;
                wornItem = value;
                ArmorChange?.Invoke(this, new ArmorSlotEventArgs(oldArmor, wornItem));
            }
        }

        private Stash<Armor> stash;
        public Stash<Armor> Stash
        {
            get { return stash; }
            private set { stash = value; }
        }

        public ArmorSlot(SlotDescriptor descriptor, Stash<Armor> storage) : base(descriptor)
        {
            this.Stash = storage;
        }

        public bool Wear(Armor armor)
        {
            if (armor.EqType != this.EqType)
            {
                return false;
            }

            if (armor == WornItem)
            {
                return true;
            }

            // Clear raises one event (old to null) and the assignment raises a second (null to
            // new), so listeners see the removal and the addition separately.
            Clear();
            this.WornItem = armor;
            return true;
        }

        public void Store(Armor armor)
        {
            this.Stash.AddItem(armor);
        }

        public override void Clear()
        {
            if (WornItem != null)
            {
                Store(WornItem);
                this.WornItem = null;
            }
        }
    }

}
