/*
 * Rolls a weapon's damage between its minimum and maximum using the supplied random source.
 */
using Vellezo.Dorvevan.Equipment.Weapons;
using Vellezo.Dorvevan.Rng;

namespace Vellezo.Dorvevan.Equipment.Utils
{
    public static class DamageRoller
    {
        public static int RollDamage(IWeapon weapon, IRandom random)
        {
            return random.RollInterval(weapon.MinDamage, weapon.MaxDamage);
        }
    }
}
