/*
 * Base asset for attack factors, each of which returns a multiplier from the attacker and the
 * combat settings.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors
{
    public abstract class AttackFactor : ScriptableObject, IAttackFactor
    {
        public abstract float GetFactor(ICharacter attacker, MainCombatSettings settings);
    }
}
