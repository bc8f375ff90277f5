/*
 * Saved weapon: the inherited item id plus a value of the plain weapon quality type. The quality
 * is fixed at construction, because its setter is private.
 */
using System;
using Vellezo.Dorvevan.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data.Items
{
    [Serializable]
    public class SavedWeapon : SavedItem
    {
        [SerializeField] private PlainWeaponQuality quality;

        public SavedWeapon(string itemId, PlainWeaponQuality quality) : base(itemId)
        {
            // Unity restores the field directly on load, so this assignment runs only when the
            // object is built in code.
            Quality = quality;
        }

        public PlainWeaponQuality Quality
        {
            get => quality;
            private set => quality = value;
        }
    }
}
