/*
 * Pairs a weapon type with a quality asset so a concrete Weapon can be built on demand.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Weapons
{
    [CreateAssetMenu(fileName = "WeaponSpecific", menuName = "Dorvevan/Equipment/Weapon/Specific")]
    public class WeaponSpecificData : ScriptableObject
    {
        [SerializeField]
        private WeaponTypeData weaponTypeData;
        [SerializeField]
        private WeaponQuality quality;

        /// <summary>
        /// Each call builds a new Weapon; a null quality falls back to the type's default with
        /// price multiplier 1.
        /// </summary>
        public Weapon MakeWeapon()
        {
            return new Weapon(weaponTypeData, quality);
        }
    }
}
