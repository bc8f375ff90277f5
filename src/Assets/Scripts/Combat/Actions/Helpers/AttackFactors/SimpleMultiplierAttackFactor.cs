/*
 * Attack factor asset that ignores both the attacker and the settings and returns its serialized
 * multiplier as it stands. If that field is never set, the serialized float defaults to 0 and
 * zeroes the whole attack factor.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors
{
    [CreateAssetMenu(fileName = "SimpleMultiplierAttackFactor", menuName = "Dorvevan/Combat/ActionHelpers/Sub/AttackFactors/SimpleMultiplier")]
    public class SimpleMultiplierAttackFactor : AttackFactor
    {
        [SerializeField]
        private float multiplier;

        public override float GetFactor(ICharacter attacker, MainCombatSettings settings)
        {
            return multiplier;
        }

        private void OnValidate()
        {
        }
    }
}
