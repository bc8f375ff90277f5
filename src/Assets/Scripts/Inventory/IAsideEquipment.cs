/*
 * Puts equipment of an inventory aside, restores it, or clears everything held aside.
 */
namespace Vellezo.Dorvevan.Inventory {
public interface IAsideEquipment {
    void PutAside(CharInventory inv);

    void Restore(CharInventory inv);

    void ClearAll();
}
}
