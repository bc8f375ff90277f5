/*
 * Supplies a feint's stance loss multiplier, its check formula over a character, and the attack
 * factor under main combat settings.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Settings;
using System;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Sub
{
    public interface IFeintSubActionHelper
    {
        float StanceLossMultiplier { get; }
        Func<ICharacter, float> CheckFormula { get; }

        float GetAttackFactor(ICharacter attacker, MainCombatSettings settings);
    }
}
