/*
 * Saved state of the player's equipment: three armor slots, a weapon, a shield, a javelin type
 * with a count, and separate stash lists for helmets, armors, leggings and weapons. The empty
 * constructor leaves every reference null and the count at zero, so the saving code fills each
 * part through the public setters. Any slot or stash left unset reads back as null, not as empty.
 * HasValidWeapon reports only whether a weapon was stored.
 */
using System;
using System.Collections.Generic;
using Vellezo.Dorvevan.Management.Persistence.Data.Items;
using UnityEngine;

namespace Vellezo.Dorvevan.Management.Persistence.Data
{
    [Serializable]
    public class SavedInventory
    {
        /// <summary>
        /// Helmet, armor and leggings share the SavedArmor type, so a piece's slot is known only
        /// from the field that holds it.
        /// </summary>
        [SerializeField] private SavedArmor helmet;
        [SerializeField] private SavedArmor armor;
        [SerializeField] private SavedArmor leggings;
        [SerializeField] private SavedWeapon weapon;
        [SerializeField] private SavedShield shield;

        /// <summary>
        /// Stored apart from the javelin kind in javelinType, and the two are not checked against
        /// each other.
        /// </summary>
        [SerializeField] private int javelinQty;
        /// <summary>
        /// Javelins reuse SavedWeapon, so their kind is described by an item id plus a weapon
        /// quality.
        /// </summary>
        [SerializeField] private SavedWeapon javelinType;

        /// <summary>
        /// The stash lists are stored by reference when assigned, so changes to the assigned list
        /// appear here until it is serialized.
        /// </summary>
        [SerializeField] private List<SavedArmor> stashHelmets;
        [SerializeField] private List<SavedArmor> stashArmors;
        [SerializeField] private List<SavedArmor> stashLeggings;
        [SerializeField] private List<SavedWeapon> stashWeapons;

        public SavedInventory()
        {
        }

        public SavedArmor Helmet
        {
            get => helmet;
            set => helmet = value;
        }

        public SavedArmor Armor
        {
            get => armor;
            set => armor = value;
        }

        public SavedArmor Leggings
        {
            get => leggings;
            set => leggings = value;
        }

        public SavedWeapon Weapon
        {
            get => weapon;
            set => weapon = value;
        }

        public SavedShield Shield
        {
            get => shield;
            set => shield = value;
        }

        public SavedWeapon JavelinType
        {
            get => javelinType;
            set => javelinType = value;
        }

        public int JavelinQty
        {
            get => javelinQty;
            set => javelinQty = value;
        }

        public List<SavedArmor> StashHelmets
        {
            get => stashHelmets;
            set => stashHelmets = value;
        }

        public List<SavedArmor> StashArmors
        {
            get => stashArmors;
            set => stashArmors = value;
        }

        public List<SavedArmor> StashLeggings
        {
            get => stashLeggings;
            set => stashLeggings = value;
        }

        public List<SavedWeapon> StashWeapons
        {
            get => stashWeapons;
            set => stashWeapons = value;
        }

        /// <summary>
        /// Reads the backing field: any stored weapon gives true, whatever its item id or quality,
        /// and null gives false.
        /// </summary>
        public bool HasValidWeapon => weapon != null;
    }
}
