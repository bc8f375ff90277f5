/*
 * Event data for an armor slot change. It holds the armor piece that was removed and the piece now
 * worn, both set when the object is built.
 */
using System;
using Vellezo.Dorvevan.Equipment.Armors;

namespace Vellezo.Dorvevan.Inventory.Slots.Events
{
    public class ArmorSlotEventArgs : EventArgs
    {
        public ArmorSlotEventArgs(Armor removedArmorPiece, Armor wornArmorPiece)
        {
            RemovedArmorPiece = removedArmorPiece;
            WornArmorPiece = wornArmorPiece;
        }

        public Armor RemovedArmorPiece { get; }

        public Armor WornArmorPiece { get; }
    }
}
