/*
 * Holds a character's worn helmet, armor, leggings, weapon and shield outside the inventory and
 * puts them back later. PutAside copies each slot's item into a field and clears the slot. Restore
 * equips each stored item again, or empties the slot when nothing was stored, and then forgets the
 * stored item. CharInventory reaches it through PutAsideEquipment and RestoreEquipment.
 */
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory.Slots;
using Vellezo.Dorvevan.Equipment;

namespace Vellezo.Dorvevan.Inventory {
public class AsideEquipment: IAsideEquipment {
    private Armor helmet;
    private Armor armor;
    private Armor leggings;
    private IWeapon weapon;
    private Shield shield;

    public void PutAside(CharInventory inv) {
        PutAside(ref helmet, inv.Helmet);
        PutAside(ref armor, inv.Armor);
        PutAside(ref leggings, inv.Leggings);
        PutAside(ref weapon, inv.Weapon);
        PutAside(ref shield, inv.Shield);
    }

    public void Restore(CharInventory inv) {
        // Calling Restore twice in a row clears every slot the second time, since the fields are
        // null after the first call.
        GetBack(ref helmet, inv, inv.Helmet);
        GetBack(ref armor, inv, inv.Armor);
        GetBack(ref leggings, inv, inv.Leggings);
        GetBack(ref weapon, inv, inv.Weapon);
        GetBack(ref shield, inv, inv.Shield);
    }

    /// <summary>
    /// Only drops the held references; the slots are left as they are.
    /// </summary>
    public void ClearAll() {
        helmet = null;
        armor = null;
        leggings = null;
        weapon = null;
        shield = null;
    }

    private void PutAside(ref Armor asideField, ArmorSlot slot) {
        asideField = slot.WornItem;
        slot.Clear();
    }

    private void PutAside(ref IWeapon asideWeapon, WeaponSlot slot) {
        asideWeapon = slot.HeldWeapon;
        slot.Clear();
    }

    private void PutAside(ref Shield asideShield, ShieldSlot slot) {
        asideShield = slot.HeldShield;
        slot.Clear();
    }

    private void GetBack(ref Armor asideField, CharInventory inv, ArmorSlot slot) {
        // For armor and weapons, the item is also taken out of the slot's stash after it is
        // equipped; the shield path has no stash step.
        if (GetBackNotEmpty(asideField, slot)) {
            inv.WearArmor(asideField);
            slot.Stash.RemoveItem(asideField);
            asideField = null;
        }
    }

    private void GetBack(ref IWeapon asideField, CharInventory inv, WeaponSlot slot) {
        if (GetBackNotEmpty(asideField, slot)) {
            inv.WieldWeapon(asideField);
            slot.Stash.RemoveItem(asideField);
            asideField = null;
        }
    }

    private void GetBack(ref Shield asideField, CharInventory inv, ShieldSlot slot) {
        if (GetBackNotEmpty(asideField, slot)) {
            inv.HoldShield(asideField);
            asideField = null;
        }
    }

    /// <summary>
    /// A missing stored item empties the slot, so gear equipped since PutAside is removed rather
    /// than kept.
    /// </summary>
    private bool GetBackNotEmpty(IItem asideField, Slot slot) {
        if (asideField == null) {
            slot.Clear();
            return false;
        }
        return true;
    }
}
}
