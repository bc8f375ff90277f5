/*
 * Looks up armor, weapon and shield type data by id and wraps each found entry in a new item
 * object. The three lookup tables are built once from the given type assets. Each getter returns
 * null both for an empty id and for an unknown one, logging an error only in the unknown case, so
 * a caller cannot tell these apart from the result alone.
 */
using System;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Database;
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Equipment.Weapons;
using UnityEngine;

public class ItemsDatabase : IItemsDatabase {
    private Vellezo.Dorvevan.Equipment.Database.ItemTypeDb<ArmorTypeData> armorDb;
    private Vellezo.Dorvevan.Equipment.Database.ItemTypeDb<WeaponTypeData> weaponDb;
    private Vellezo.Dorvevan.Equipment.Database.ItemTypeDb<ShieldTypeData> shieldDb;

    public ItemsDatabase(System.Collections.Generic.IEnumerable<ArmorTypeData> armorTypes,
        System.Collections.Generic.IEnumerable<WeaponTypeData> weaponTypes,
        System.Collections.Generic.IEnumerable<ShieldTypeData> shieldTypes) {
        armorDb = new Vellezo.Dorvevan.Equipment.Database.ItemTypeDb<ArmorTypeData>(armorTypes);
        weaponDb = new Vellezo.Dorvevan.Equipment.Database.ItemTypeDb<WeaponTypeData>(weaponTypes);
        shieldDb = new Vellezo.Dorvevan.Equipment.Database.ItemTypeDb<ShieldTypeData>(shieldTypes);
    }

    public Armor GetArmorPiece(string armorId, IArmorCover modCover, int? modMQ, IArmorPenalty modPenalties) {
        // An empty id means nothing was requested, so this returns null without logging.
        if (String.IsNullOrEmpty(armorId)) {
            return null;
        }
        if (!armorDb.ContainsKey(armorId)) {
            Debug.LogError("Attempted to load unknown armor id: " + armorId);
            return null;
        }
        // Each call creates a new Armor over the shared type data, with the given cover, quality
        // and penalty overrides.
        return new Armor(armorDb[armorId], modCover, modMQ, modPenalties);
    }

    public Weapon GetWeapon(string weaponId, IWeaponQuality wpnQuality) {
        if (String.IsNullOrEmpty(weaponId)) {
            return null;
        }
        if (!weaponDb.ContainsKey(weaponId)) {
            Debug.LogError("Attempted to load unknown weapon id: " + weaponId);
            return null;
        }
        // Returns a new Weapon sharing the type data, carrying the given quality.
        return new Weapon(weaponDb[weaponId], wpnQuality);
    }

    public Shield GetShield(string shieldId) {
        if (String.IsNullOrEmpty(shieldId)) {
            return null;
        }
        if (!shieldDb.ContainsKey(shieldId)) {
            Debug.LogError("Attempted to load unknown shield id: " + shieldId);
            return null;
        }
        // Shields take no modifiers; only the type data is wrapped.
        return new Shield(shieldDb[shieldId]);
    }
}
