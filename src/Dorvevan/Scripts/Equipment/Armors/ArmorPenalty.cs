/*
 * An asset holding an awareness penalty and a quickness penalty, read through IArmorPenalty either
 * as a type's defaults or as an override.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Armors {
    [CreateAssetMenu(fileName = "ArmorPenalty", menuName = "Dorvevan/Equipment/Armor/Penalty")]
    public class ArmorPenalty : ScriptableObject, IArmorPenalty
    {
        [SerializeField]
        private int awareness;

        [SerializeField]
        private int quickness;

        // INTERFACE IArmorPenalty
        public int Awareness => awareness;

        public int Quickness => quickness;
    }
}
