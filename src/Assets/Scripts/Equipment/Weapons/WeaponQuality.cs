/*
 * Asset form of IWeaponQuality with material and crafting quality set in the Inspector, used as a
 * weapon type's default or a specific weapon's override.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Weapons
{
    [CreateAssetMenu(fileName = "WeaponQuality", menuName = "Dorvevan/Equipment/Weapon/Quality")]
    public class WeaponQuality : ScriptableObject, IWeaponQuality
    {
        [SerializeField]
        private int materialQuality;
        [SerializeField]
        private int craftingQuality;

        public int MaterialQuality { get { return materialQuality; } }

        public int CraftingQuality { get { return craftingQuality;} }
    }
}
