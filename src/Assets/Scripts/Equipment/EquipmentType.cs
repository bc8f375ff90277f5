/*
 * Categories an item can belong to, from weapon and shield to armor pieces and throwing items.
 */
namespace Vellezo.Dorvevan.Equipment
{
    public enum EquipmentType
    {
        Weapon,
        Shield,
        Helmet,
        Armor,
        Greaves,
        Throwing
    }
}
