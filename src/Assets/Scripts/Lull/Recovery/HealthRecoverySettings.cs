/*
 * Editor-menu asset holding the health recovery coefficient used after a battle, read-only at
 * runtime through its property.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Lull.Recovery
{
    [CreateAssetMenu(fileName = "HealthRecoverySettings", menuName = "Dorvevan/Lull/HealthRecoverySettings")]
    public class HealthRecoverySettings : ScriptableObject
    {
        [SerializeField, Tooltip("Health recovered by the player at the end of a battle, as a multiplier of his Constitution")]
        private float recoveryCoeffAfterBattle;

        public float RecoveryCoeffAfterBattle => recoveryCoeffAfterBattle;
    }
}
