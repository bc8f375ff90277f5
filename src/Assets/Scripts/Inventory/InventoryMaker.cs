/*
 * Asset holding the six slot templates of a humanoid inventory. MakeInventory passes itself to the
 * CharInventory constructor, which reads each template once while building its slots. Templates
 * replaced through the setters afterwards do not affect inventories already made.
 */
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Inventory.Slots;
using UnityEngine;
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Characters.Anatomy;

namespace Vellezo.Dorvevan.Inventory {
[CreateAssetMenu(fileName="HumanoidInventoryTpl", menuName="Dorvevan/Single/Inventory/HumanoidInventoryTpl")]
public class InventoryMaker : ScriptableObject {
    [SerializeField]
    private SlotDescriptor helmetTpl;
    [SerializeField]
    private SlotDescriptor armorTpl;
    [SerializeField]
    private SlotDescriptor leggingsTpl;
    [SerializeField]
    private SlotDescriptor weaponTpl;
    [SerializeField]
    private SlotDescriptor shieldTpl;
    [SerializeField]
    private SlotDescriptor javelinTpl;

    public SlotDescriptor HelmetTpl {
        get { return helmetTpl; }
        set { helmetTpl = value; }
    }

    public SlotDescriptor ArmorTpl {
        get { return armorTpl; }
        set { armorTpl = value; }
    }

    public SlotDescriptor LeggingsTpl {
        get { return leggingsTpl; }
        set { leggingsTpl = value; }
    }

    public SlotDescriptor WeaponTpl {
        get { return weaponTpl; }
        set { weaponTpl = value; }
    }

    public SlotDescriptor ShieldTpl {
        get { return shieldTpl; }
        set { shieldTpl = value; }
    }

    public SlotDescriptor JavelinTpl {
        get { return javelinTpl; }
        set { javelinTpl = value; }
    }

    public CharInventory MakeInventory(IBodyParameters bodyParams) {
        return new CharInventory(this, bodyParams);
    }
} 
}
