/*
 * Keeps running totals of awareness and quickness penalties for the helmet, body armor and
 * leggings slots of a CharInventory. The constructor adds the penalties of pieces already worn and
 * then subscribes to each slot's ArmorChange event. Each change subtracts the removed piece's
 * penalties and adds the new piece's, so the totals stay equal to the sum over the pieces worn.
 */
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Inventory.Slots.Events;
using System;

namespace Vellezo.Dorvevan.Inventory.Penalties
{
    public class HumanoidEqPenaltyApplier : IEqPenaltyApplier
    {
        private int awarenessPenalty, quicknessPenalty;

        public HumanoidEqPenaltyApplier(CharInventory inventory)
        {
            this.awarenessPenalty = 0;
            this.quicknessPenalty = 0;

            // The totals are seeded from the current pieces before subscribing, because the events
            // only report later changes.
            ApplyArmorPenalties(inventory.Helmet.WornItem, AddNewArmorPenalties);
            ApplyArmorPenalties(inventory.Armor.WornItem, AddNewArmorPenalties);
            ApplyArmorPenalties(inventory.Leggings.WornItem, AddNewArmorPenalties);

            inventory.Helmet.ArmorChange += Armor_ArmorChange;
            inventory.Armor.ArmorChange += Armor_ArmorChange;
            inventory.Leggings.ArmorChange += Armor_ArmorChange;
        }

        public int AwarenessPenalty
        {
            get { return awarenessPenalty; }
            private set { this.awarenessPenalty = value; }
        }

        public int QuicknessPenalty
        {
            get { return quicknessPenalty; }
            private set { this.quicknessPenalty = value; }
        }

        private void Armor_ArmorChange(object sender, ArmorSlotEventArgs e)
        {
            // Subtracting first and then adding handles a swap in one step. A null on either side
            // is an empty slot and is skipped. For example, taking armor off with nothing new worn
            // only subtracts.
            ApplyArmorPenalties(e.RemovedArmorPiece, RemoveOldPenalties);
            ApplyArmorPenalties(e.WornArmorPiece, AddNewArmorPenalties);
        }

        private void ApplyArmorPenalties(Armor a, Action<IArmorPenalty> penaltyAffecter)
        {
            if (a != null)
            {
                penaltyAffecter.Invoke(a.Penalties);
            }
        }

        private void RemoveOldPenalties(IArmorPenalty penalties)
        {
            this.awarenessPenalty -= penalties.Awareness;
            this.quicknessPenalty -= penalties.Quickness;
        }

        private void AddNewArmorPenalties(IArmorPenalty penalties)
        {
            this.awarenessPenalty += penalties.Awareness;
            this.quicknessPenalty += penalties.Quickness;
        }


    }
}
