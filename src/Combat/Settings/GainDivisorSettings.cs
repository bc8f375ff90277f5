/*
 * Asset holding the shared-kill and wounded divisors, exposed read-only through
 * IGainDivisorSettings; unlike its siblings it has no CreateAssetMenu entry.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Settings
{
    public class GainDivisorSettings : ScriptableObject, IGainDivisorSettings
    {
        [SerializeField] private float sharedKillDivisor;
        [SerializeField] private float woundedDivisor;

        public float SharedKillDivisor => sharedKillDivisor;
        public float WoundedDivisor => woundedDivisor;

        private void OnValidate()
        {
        }
    }
}
