/*
 * Attack factor that grows with the attacker's Quickness relative to the settings' maximum
 * character value.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors
{
    public class QuickFeintAttackFactor : AttackFactor
    {
        [SerializeField, Range(0, 2)]
        private float quicknessFactor;
        public override float GetFactor(ICharacter attacker, MainCombatSettings settings)
        {
            // With Quickness 10, a maximum of 20 and quicknessFactor 1, the result is 1 + 0.5 × 1
            // = 1.5; a zero Quickness or factor gives 1.
            return 1 + ((float)attacker.Attributes.Quickness / (float)settings.CharacterLimitsSettings.MaxValue) * quicknessFactor;
        }

        private void OnValidate()
        {
        }
    }
}
