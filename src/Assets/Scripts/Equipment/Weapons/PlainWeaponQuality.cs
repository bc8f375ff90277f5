/*
 * Serializable quality pair built in code, as opposed to the WeaponQuality asset; Weapon accepts
 * either as an override of its type's default quality.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Weapons
{
    [Serializable]
    public class PlainWeaponQuality : IWeaponQuality
    {
        [SerializeField]
        private int craftingQuality;
        [SerializeField]
        private int materialQuality;

        public int CraftingQuality { get => craftingQuality; private set => craftingQuality = value; }
        public int MaterialQuality { get => materialQuality; private set => materialQuality = value; }

        /// <summary>
        /// Setters are private, so outside Unity serialization the values are fixed after
        /// construction.
        /// </summary>
        public PlainWeaponQuality(int craftingQuality, int materialQuality)
        {
            CraftingQuality = craftingQuality;
            MaterialQuality = materialQuality;
        }
    }
}
