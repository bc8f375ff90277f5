/*
 * An asset holding one integer cover value per body part (head, neck, torso, arm, groin and leg),
 * exposed read-only through IArmorCover. Armor reads these either as a type's defaults or as an
 * override.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Armors {
    [CreateAssetMenu(fileName = "ArmorCover", menuName = "Dorvevan/Equipment/Armor/Cover")]
    public class ArmorCover : ScriptableObject, IArmorCover
    {
        [SerializeField]
        private int head;

        [SerializeField]
        private int neck;

        [SerializeField]
        private int torso;

        [SerializeField]
        private int arm;

        [SerializeField]
        private int groin;

        [SerializeField]
        private int leg;


        // INTERFACE IArmorCover
        public int Head => head;

        public int Neck => neck;

        public int Torso => torso;

        public int Arm => arm;

        public int Groin => groin;

        public int Leg => leg;
    }
}
