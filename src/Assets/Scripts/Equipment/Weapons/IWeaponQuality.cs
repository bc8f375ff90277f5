/*
 * Exposes a weapon's crafting and material quality as two read-only integers.
 */
namespace Vellezo.Dorvevan.Equipment.Weapons
{
    public interface IWeaponQuality
    {
        int CraftingQuality { get; }
        int MaterialQuality { get; }
    }
}
