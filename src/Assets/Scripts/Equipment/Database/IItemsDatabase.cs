using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Shields;
using Vellezo.Dorvevan.Equipment.Weapons;

namespace Vellezo.Dorvevan.Equipment.Database
{
    /// <summary>
    /// Makes the items of the game from their ids and their specific features.
    /// </summary>
    public interface IItemsDatabase
    {
        Armor GetArmorPiece(string armorId, IArmorCover modCover, int? modMQ, IArmorPenalty modPenalties);
        Weapon GetWeapon(string weaponId, IWeaponQuality wpnQuality);
        Shield GetShield(string shieldId);
    }
}
