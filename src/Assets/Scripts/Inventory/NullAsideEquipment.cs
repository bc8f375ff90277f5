/*
 * IAsideEquipment that ignores every call; CharInventory uses it until AsideEq is set, so
 * put-aside and restore do nothing.
 */
using Vellezo.Dorvevan.Equipment;
using Vellezo.Dorvevan.Inventory.UI.Items;

namespace Vellezo.Dorvevan.Inventory {
class NullAsideEquipment : IAsideEquipment {
    public void PutAside(CharInventory inv) {

    }

    public void Restore(CharInventory inv) {

    }

    public void ClearAll() {

    }
}
}
