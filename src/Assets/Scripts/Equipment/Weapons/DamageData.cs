/*
 * Asset made in the editor that holds a weapon's base minimum damage, maximum damage and
 * anti-armor; Weapon reads these and scales each by material quality on every access.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Weapons
{
    [CreateAssetMenu(fileName = "WeaponDamage", menuName = "Dorvevan/Equipment/Weapon/Damage")]
    public class DamageData : ScriptableObject
    {
        [SerializeField]
        private int minDamage;
        [SerializeField]
        private int maxDamage;
        [Space(10f)]
        [SerializeField]
        private int antiArmor;

        public int MinDamage { get { return minDamage; } }
        public int MaxDamage { get { return maxDamage; } }
        public int AntiArmor { get { return antiArmor; } }
    }
}
