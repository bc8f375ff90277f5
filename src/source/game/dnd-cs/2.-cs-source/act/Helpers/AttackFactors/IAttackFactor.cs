using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Settings;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers.AttackFactors
{
    public interface IAttackFactor
    {
        float GetFactor(ICharacter attacker, MainCombatSettings settings);
    }
}
