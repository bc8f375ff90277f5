/*
 * Holds two integer protection values as a Unity asset; they are set in the inspector and code can
 * only read them through properties.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Armors {
    /// <summary>
    /// Adds this asset type to the editor's Create menu under the given path.
    /// </summary>
    [CreateAssetMenu(fileName = "Protection", menuName = "Dorvevan/Equipment/Armor/Protection")]
    public class ProtectionData : ScriptableObject {
        [SerializeField]
        private int damageProtection;
        [SerializeField]
        private int antiArmorResistance;

        public int DamageProtection { get { return this.damageProtection; } }

        public int AntiArmorResistance { get { return this.antiArmorResistance; } }
    }
}
