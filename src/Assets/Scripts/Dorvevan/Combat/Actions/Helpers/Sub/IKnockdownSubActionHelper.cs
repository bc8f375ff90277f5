/*
 * Supplies a knockdown's victim stance loss multiplier, the defender's opposed check factor, and
 * the attacker's attack factor.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Settings;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.Sub
{
    public interface IKnockdownSubActionHelper
    {
        float VictimStanceLossMultiplier { get; }
        float DefenderOpposedCheckFactor { get; }

        float GetAttackFactor(ICharacter attacker, MainCombatSettings settings);
    }
}
