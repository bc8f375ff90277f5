/*
 * Holds a character's equipment: three armor slots, a weapon slot, a shield slot and a javelin
 * slot, each built from a template on the InventoryMaker, with stashes for armor and weapons.
 * Armor is routed to its slot through a map keyed by equipment type. Setting equipment aside and
 * bringing it back is delegated to an IAsideEquipment, which does nothing until AsideEq is
 * assigned.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Inventory.Slots;
using Vellezo.Dorvevan.Characters.Anatomy;

namespace Vellezo.Dorvevan.Inventory {
public class CharInventory {
    private ArmorSlot helmet;
    private ArmorSlot armor;
    private ArmorSlot leggings;
    private WeaponSlot weapon;
    private ShieldSlot shield;
    private JavelinSlot javelin;
    private int money;

    private Dictionary<Equipment.EquipmentType, ArmorSlot> armorTypeToSlot;

    private IAsideEquipment asideEq;

    public CharInventory(InventoryMaker maker, IBodyParameters bodyParams) {
        Helmet = new ArmorSlot(maker.HelmetTpl, new Stash<Armor>());
        Armor = new ArmorSlot(maker.ArmorTpl, new Stash<Armor>());
        Leggings = new ArmorSlot(maker.LeggingsTpl, new Stash<Armor>());
        // The weapon slot also gets a NullWeapon built from the body parameters.
        Weapon = new WeaponSlot(maker.WeaponTpl, new Stash<IWeapon>(), new NullWeapon(bodyParams));
        Shield = new ShieldSlot(maker.ShieldTpl);
        Javelin = new JavelinSlot(maker.JavelinTpl);
        // Must follow the slot assignments, since the map is built from the slots' own types.
        InitArmorTypeToSlot();
        asideEq = new NullAsideEquipment();
    }

    public ArmorSlot Helmet {
        get { return helmet; }
        private set { helmet = value; }
    }

    public ArmorSlot Armor {
        get { return armor; }
        private set { armor = value; }
    }

    public ArmorSlot Leggings {
        get { return leggings; }
        private set { leggings = value; }
    }

    public WeaponSlot Weapon {
        get { return weapon; }
        private set { weapon = value; }
    }

    public ShieldSlot Shield {
        get { return shield; }
        private set { shield = value; }
    }

    public JavelinSlot Javelin {
        get { return javelin; }
        private set { javelin = value; }
    }

    /// <summary>
    /// Write-only from outside; the getter is private.
    /// </summary>
    public IAsideEquipment AsideEq {
        private get { return asideEq; }
        set { asideEq = value; }
    }

    public bool WearArmor(Armor armor) {
        return GetArmorSlot(armor).Wear(armor);
    }

    public bool WieldWeapon(IWeapon wpn) {
        return Weapon.Wield(wpn);
    }

    public void HoldShield(Shield shield) {
        Shield.HeldShield = shield;
    }

    public ArmorSlot GetArmorSlot(Armor armor) {
        // An armor type that matches none of the three slots makes the Dictionary indexer throw
        // KeyNotFoundException.
        return armorTypeToSlot[armor.EqType];
    }

    public void CarryJavelins(int carriedNum) {
        Javelin.Javelins = carriedNum;
    }

    public void ConsumeJavelin() {
        Javelin.Javelins--;
    }
    
    public void ToStorage(Armor armor) {
        // Routes by type like WearArmor, with the same lookup rule.
        armorTypeToSlot[armor.EqType].Store(armor);
    }

    public void ToStorage(IWeapon wpn) {        
        weapon.Store(wpn);
    }

    public void PutAsideEquipment() {
        asideEq.PutAside(this);
    }

    public void RestoreEquipment() {
        asideEq.Restore(this);
    }

    /// <summary>
    /// Empties the worn items and the armor and weapon stashes and drops any set-aside gear; the
    /// javelin slot is left untouched.
    /// </summary>
    public void ClearAll() {
        Helmet.Clear();
        Armor.Clear();
        Leggings.Clear();
        Weapon.Clear();
        Shield.Clear();
        Helmet.Stash.Clear();
        Armor.Stash.Clear();
        Leggings.Stash.Clear();
        Weapon.Stash.Clear();
        asideEq.ClearAll();
    }

    private void InitArmorTypeToSlot() {
        // Keys come from the slot templates; two slots with the same type make this initializer
        // throw ArgumentException.
        armorTypeToSlot = new Dictionary<Equipment.EquipmentType, ArmorSlot>() {
            { Helmet.EqType, Helmet },
            { Armor.EqType, Armor },
            { Leggings.EqType, Leggings }
        };
    }
}
}
