/*
 * Rebuilds a CharInventory from a SavedInventory snapshot, looking up each saved item ID in an
 * IItemsDatabase to get live equipment objects. LoadInventory clears the inventory first. It then
 * wears the three armor pieces, wields the weapon, holds the shield, sets the javelin type and
 * count, and fills the armor and weapon stashes. Armor is rebuilt with its saved cover, quality
 * and penalty values, weapons with their quality, and shields from the ID alone.
 */
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Database;
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Data.Items;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Inventory.Persistence
{
    public class InventoryLoader
    {

        private CharInventory inventory;
        private IItemsDatabase itemsDb;

        public InventoryLoader(CharInventory inventory, IItemsDatabase itemsDb)
        {
            this.inventory = inventory;
            this.itemsDb = itemsDb;
        }

        public void LoadInventory(SavedInventory savedInventory)
        {
            // Clearing first means a load replaces the current contents rather than merging with
            // them.
            ClearInventory(inventory);
            Populate(savedInventory);
        }

        private void Populate(SavedInventory savedInventory)
        {
            TryToWearArmor(savedInventory.Helmet);
            TryToWearArmor(savedInventory.Armor);
            TryToWearArmor(savedInventory.Leggings);

            // The weapon is wielded only when the save flags it as valid. The shield below is
            // always passed on, and it is null when its ID is missing or empty.
            if (savedInventory.HasValidWeapon)
            {
                inventory.WieldWeapon(RetrieveWeapon(savedInventory.Weapon));
            }
            
            inventory.HoldShield(RetrieveShield(savedInventory.Shield));

            // A null javelin type leaves no javelin carried, but the saved quantity is still
            // copied unchanged.
            inventory.Javelin.CarriedJavelin = savedInventory.JavelinType == null ? null : RetrieveWeapon(savedInventory.JavelinType);
            inventory.Javelin.Javelins = savedInventory.JavelinQty;

            PopulateStorage(savedInventory.StashHelmets);
            PopulateStorage(savedInventory.StashArmors);
            PopulateStorage(savedInventory.StashLeggings);
            PopulateStorage(savedInventory.StashWeapons);
        }

        private void TryToWearArmor(SavedArmor armor)
        {
            // A missing entry or blank ID leaves this slot as ClearAll left it.
            if (armor == null || string.IsNullOrEmpty(armor.ItemId)) { return; }
            inventory.WearArmor(RetrieveArmor(armor));
        }

        private Armor RetrieveArmor(SavedArmor savedArmor)
        {
            if (savedArmor == null)
            {
                return null;
            }
            return itemsDb.GetArmorPiece(savedArmor.ItemId, savedArmor.Cover, savedArmor.Quality, savedArmor.Penalty);
        }

        private IWeapon RetrieveWeapon(SavedWeapon savedWeapon)
        {
            return itemsDb.GetWeapon(savedWeapon.ItemId, savedWeapon.Quality);
        }

        private Shield RetrieveShield(SavedShield savedShield)
        {
            if (savedShield == null || string.IsNullOrEmpty(savedShield.ItemId))
            {
                return null;
            }
            return itemsDb.GetShield(savedShield.ItemId);
        }

        private void PopulateStorage(List<SavedArmor> savedStashedArmors)
        {
            foreach (SavedArmor a in savedStashedArmors)
            {
                inventory.ToStorage(RetrieveArmor(a));
            }
        }

        private void PopulateStorage(List<SavedWeapon> savedStashedWeapons)
        {
            foreach(SavedWeapon a in savedStashedWeapons)
            {
                inventory.ToStorage(RetrieveWeapon(a));
            }
        }

        private void ClearInventory(CharInventory inventory)
        {
            inventory.ClearAll();
        }
    }

}
