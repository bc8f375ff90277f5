/*
 * Asset pairing the inherited enhancement cost with the armor data that ArmorEnhancement reports
 * as selected and that ArmorEnhancementContainer builds armor from.
 */
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class ArmorEnhancementData : EquipmentEnhancementData
    {
        [SerializeField]
        private ArmorSpecificData armorSpecificData;
        public ArmorSpecificData ArmorSpecificData => armorSpecificData;
        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
