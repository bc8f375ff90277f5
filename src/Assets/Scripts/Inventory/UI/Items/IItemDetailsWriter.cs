/*
 * Writes an item's details text and gives the verb for its equip button. The armor and weapon
 * writers implement it.
 */
namespace Vellezo.Dorvevan.Inventory.UI.Items
{
    public interface IItemDetailsWriter
    {
        ItemInfoForDisplay WriteDetails();

        string EquipVerb();
    }
}
