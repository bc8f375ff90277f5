/*
 * Turns a CharInventory into a SavedInventory of plain data records, the form InventoryLoader
 * reads back. Worn armor keeps its item ID, material quality, six body-area cover values and its
 * awareness and quickness penalties. Weapons keep their ID plus crafting and material quality, and
 * shields keep only their ID. Empty armor and shield slots become null, and so does any weapon
 * whose IsReal is false. Each stash is converted item by item, in the order GetItems returns.
 */
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Management.Persistence.Data;
using Vellezo.Dorvevan.Management.Persistence.Data.Items;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Inventory.Persistence
{
    public class InventorySaver
    {
        private CharInventory inventory;

        public InventorySaver(CharInventory inventory)
        {
            this.inventory = inventory;
        }

        public SavedInventory SaveInventory()
        {
            return new SavedInventory()
            {
                Helmet = MakeSavedArmor(inventory.Helmet.WornItem),
                Armor = MakeSavedArmor(inventory.Armor.WornItem),
                Leggings = MakeSavedArmor(inventory.Leggings.WornItem),

                Weapon = MakeSavedWeapon(inventory.Weapon.HeldWeapon),
                Shield = MakeSavedShield(inventory.Shield.HeldShield),

                StashHelmets = MakeSavedArmorStash(inventory.Helmet.Stash),
                StashArmors = MakeSavedArmorStash(inventory.Armor.Stash),
                StashLeggings = MakeSavedArmorStash(inventory.Leggings.Stash),
                StashWeapons = MakeSavedWeaponStash(inventory.Weapon.Stash),

                JavelinType = MakeSavedWeapon(inventory.Javelin.CarriedJavelin),
                JavelinQty = inventory.Javelin.Javelins
            };
        }

        private SavedArmor MakeSavedArmor(Armor armor)
        {
            if (armor == null)
            {
                return null;
            }
            PlainArmorCover cover = new PlainArmorCover(
                armor.HeadCover,
                armor.NeckCover,
                armor.TorsoCover,
                armor.ArmCover,
                armor.GroinCover,
                armor.LegCover
                );
            // Copies the current Awareness and Quickness numbers into a new PlainArmorPenalty
            // record for the save.
            PlainArmorPenalty penalty = new PlainArmorPenalty(armor.Penalties.Awareness, armor.Penalties.Quickness);
            return new SavedArmor(armor.ItemId, armor.MaterialQuality, cover, penalty);
        }

        private SavedWeapon MakeSavedWeapon(IWeapon weapon)
        {
            // Here an empty weapon is signalled by IsReal rather than by null. The weapon is
            // dereferenced directly, so callers must pass a non-null value.
            if (!weapon.IsReal)
            {
                return null;
            }
            return new SavedWeapon(weapon.ItemId, new PlainWeaponQuality(weapon.CraftingQuality, weapon.MaterialQuality));
        }

        private SavedShield MakeSavedShield(Shield shield)
        {
            if (shield == null)
            {
                return null;
            }
            return new SavedShield(shield.ItemId);
        }

        private List<SavedArmor> MakeSavedArmorStash(Stash<Armor> armorStash)
        {
            // A fresh list is built on each call, so later changes to the stash leave the saved
            // data unchanged.
            List<SavedArmor> stash = new List<SavedArmor>();
            foreach (Armor a in armorStash.GetItems())
            {
                stash.Add(MakeSavedArmor(a));
            }
            return stash;
        }

        private List<SavedWeapon> MakeSavedWeaponStash(Stash<IWeapon> weaponStash)
        {
            List<SavedWeapon> stash = new List<SavedWeapon>();
            foreach (IWeapon w in weaponStash.GetItems())
            {
                stash.Add(MakeSavedWeapon(w));
            }
            return stash;
        }
    }

}
