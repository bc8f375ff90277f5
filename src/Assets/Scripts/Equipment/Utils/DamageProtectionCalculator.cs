/*
 * Scales an armor's damage protection by how the weapon's anti-armor compares with the armor's
 * resistance.
 */
using Vellezo.Dorvevan.Equipment.Armors;
using Vellezo.Dorvevan.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Utils
{
    public static class DamageProtectionCalculator
    {
        public static int CalculateDamageProtection(IWeapon weapon, Armor armor)
        {
            return CalculateDamageProtection(weapon, armor.AntiArmorResistance, armor.DamageProtection);
        }

        public static int CalculateDamageProtection(IWeapon weapon, int antiArmorResistance, int damageProtection)
        {
            // Resistance at or above anti-armor keeps full protection; otherwise protection
            // shrinks by the ratio, e.g. protection 10, resistance 3, anti-armor 4 gives floor(10
            // × 0.75) = 7; the float cast stops 3/4 truncating to 0.
            if (antiArmorResistance >= weapon.AntiArmor)
            {
                return damageProtection;
            }

            return Mathf.FloorToInt(damageProtection * (antiArmorResistance / (float)weapon.AntiArmor));
        }
    }
}
