/*
 * Records the player's weapon, helmet, body armor and leggings at construction, then tracks which
 * loot item wrappers have been equipped since, so the looting screen can undo those choices.
 * EquipLootItem marks a wrapper as used, equips it and raises LootItemEquipped. Reset puts the
 * recorded items back, raises EquipmentRestored and forgets the used wrappers. Because the
 * snapshot is taken in the constructor, the tracker must be created before any loot item is
 * equipped.
 */
using System;
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory;
using Vellezo.Dorvevan.Inventory.Slots;
using Vellezo.Dorvevan.Inventory.UI.Items;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Looting.Display
{
    public class LootEquipmentTracker
    {
        /// <summary>
        /// Wrappers equipped through this tracker; each can be equipped once until Reset clears the
        /// set.
        /// </summary>
        private HashSet<IItemWrapper> lootUsedItems;
        private IWeapon beforeWeapon;
        private Armor beforeHelmet;
        private Armor beforeBodyArmor;
        private Armor beforeLeggings;

        private CharInventory playerInventory;

        public LootEquipmentTracker(CharInventory playerInventory)
        {
            this.playerInventory = playerInventory;
            this.beforeWeapon = playerInventory.Weapon.HeldWeapon;
            this.beforeHelmet = playerInventory.Helmet.WornItem;
            this.beforeBodyArmor = playerInventory.Armor.WornItem;
            this.beforeLeggings = playerInventory.Leggings.WornItem;

            this.lootUsedItems = new HashSet<IItemWrapper>();
        }

        /// <summary>
        /// Occurs when a wrapper equips a weapon or piece of armor
        /// </summary>
        public event EventHandler LootItemEquipped;

        /// <summary>
        /// Occurs when the equipment is restored to the non loot state
        /// </summary>
        public event EventHandler EquipmentRestored;

        /// <summary>
        /// True once any loot item has been equipped, and false again after Reset.
        /// </summary>
        public bool WasChanged => this.lootUsedItems.Count > 0;

        public void Reset()
        {
            this.RestoreEquipment();

            this.lootUsedItems.Clear();
        }

        public bool IsAlreadyInUse(IItemWrapper item)
        {
            return this.lootUsedItems.Contains(item);
        }

        public void EquipLootItem(IItemWrapper itemToEquip)
        {
            // HashSet.Add returns false for a wrapper already in the set, so equipping the same
            // wrapper twice is logged as an error instead of being applied.
            if (this.lootUsedItems.Add(itemToEquip))
            {
                itemToEquip.EquipItem();

                this.LootItemEquipped?.Invoke(this, null);
            }
            else
            {
                Debug.LogError($"Attempted to equip loot item: {itemToEquip.Item.DisplayName()}, but it was already in use.");
            }
        }

        private void RestoreEquipment()
        {
            // Acts only when the held weapon differs from the snapshot; the snapshot weapon is
            // wielded again and then taken out of the weapon slot's stash.
            if (playerInventory.Weapon.HeldWeapon != this.beforeWeapon)
            {
                playerInventory.WieldWeapon(this.beforeWeapon);
                playerInventory.Weapon.Stash.RemoveItem(this.beforeWeapon);
            }
            
            this.RestoreArmor(playerInventory.Helmet, this.beforeHelmet);
            this.RestoreArmor(playerInventory.Armor, this.beforeBodyArmor);
            this.RestoreArmor(playerInventory.Leggings, this.beforeLeggings);

            this.EquipmentRestored?.Invoke(this, null);
        }

        private void RestoreArmor(ArmorSlot slot, Armor beforeArmor)
        {
            if (slot.WornItem != beforeArmor)
            {
                // A null snapshot means the slot was empty before looting, so the slot is cleared
                // instead of wearing anything.
                if (beforeArmor != null)
                {
                    this.playerInventory.WearArmor(beforeArmor);
                    slot.Stash.RemoveItem(beforeArmor);
                }
                else
                {
                    slot.Clear();
                }
            }
        }
    }
}
