/*
 * Shield type asset with defense and knockdown coefficients, each limited to the range 0 to 1 in
 * the inspector.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Shields {
    [CreateAssetMenu(fileName = "ShieldType", menuName = "Dorvevan/Equipment/Shield")]
    public class ShieldTypeData : BasicItem {
        [SerializeField]
        [Range(0,1)]
        private float defense;

        [SerializeField]
        [Range(0,1)]
        private float knockdown;

        public float Defense {
            get { return defense; }
        }
        public float Knockdown {
            get { return knockdown; }
        }

        public Shield MakeShield() {
            // Each call returns a new Shield sharing this asset's data.
            return new Shield(this);
        }
    }
}
