/*
 * Settings of a slot, set in the inspector: the equipment type, which Slot exposes through its
 * EqType property.
 */
using System;
using Vellezo.Dorvevan.Equipment;
using UnityEngine;

namespace Vellezo.Dorvevan.Inventory.Slots
{
    [Serializable]
    public class SlotDescriptor
    {
        [SerializeField]
        [Tooltip("Type of equipment this slot holds")]
        private EquipmentType eqType;

        public EquipmentType EqType => eqType;
    }
}
