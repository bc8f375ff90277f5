/*
 * Asset describing a starting loadout. CreateInventory builds an empty inventory through the
 * InventoryMaker. InitializeInventory then equips the held weapon, worn armor, shield and javelins
 * and fills the stashes. Callers can swap in their own weapon and armor pieces.
 */
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Dorvevan.Inventory {
[CreateAssetMenu(fileName = "InventoryInitializer", menuName = "Dorvevan/Inventory/Initializer")]
public class InventoryInitializer : ScriptableObject {
    [SerializeField]
    private InventoryMaker inventoryMaker;

    [Space(10)]
    [SerializeField]
    private WeaponSpecificData heldWeapon;
    [SerializeField]
    private List<ArmorSpecificData> wornArmorPieces;
    [SerializeField]
    private ShieldTypeData heldShield;

    [Space(10)]
    [SerializeField]
    private WeaponSpecificData thrownWeapon;
    [SerializeField]
    private int javelins;

    [Space(10)]
    [SerializeField]
    private List<WeaponSpecificData> storageWeapons;
    [SerializeField]
    private List<ArmorSpecificData> storageArmorPieces;

    public CharInventory CreateInventory(IBodyParameters naturalParameters) {
        return inventoryMaker.MakeInventory(naturalParameters);
    }

    public void InitializeInventory(CharInventory inventory, Weapon overrideWeapon, List<Armor> overrideArmors) {
        SetEq(inventory, overrideWeapon, overrideArmors);
        SetStorage(inventory);
    }

    private void SetEq(CharInventory inventory, Weapon overrideWeapon, List<Armor> overrideArmors) {
        // An override weapon takes precedence over the configured one.
        if (overrideWeapon != null) {
            inventory.WieldWeapon(overrideWeapon);
        } else if (heldWeapon != null) {
            inventory.WieldWeapon(heldWeapon.MakeWeapon());
        }
        if (overrideArmors != null) {
            // Copied so that removing entries does not change the asset's serialized list.
            var armorsToWear = wornArmorPieces.ToList();
            foreach (var overrideArmor in overrideArmors) {
                // Drops any configured piece of the same type as the override; for example, a
                // configured helmet and armor with an override armor end up as the override armor
                // plus the configured helmet.
                armorsToWear.RemoveAll((a) => a.ArmorType == overrideArmor.EqType);
                inventory.WearArmor(overrideArmor);
            }
            WearArmors(armorsToWear, inventory);
        } else {
            WearArmors(wornArmorPieces, inventory);
        }
        if (heldShield != null) {
            inventory.HoldShield(heldShield.MakeShield());
        }
        if (thrownWeapon != null) {
            inventory.Javelin.CarriedJavelin = thrownWeapon.MakeWeapon();
        }
        // Set even when no thrown weapon is configured.
        inventory.CarryJavelins(javelins);
    }

    private void SetStorage(CharInventory inventory) {
        // Weapons are stored before armor pieces.
        foreach (var weapon in storageWeapons) {
            inventory.ToStorage(weapon.MakeWeapon());
        }
        foreach (var armor in storageArmorPieces) {
            inventory.ToStorage(armor.MakeArmor());
        }        
    }

    private void WearArmors(List<ArmorSpecificData> armorsToWear, CharInventory inventory) {
        foreach (var armorData in armorsToWear) {
            inventory.WearArmor(armorData.MakeArmor());
        }
    }

    private void OnValidate() {
        ValidateHelper.AssertNoNullInFields(this);
    }
}
}
