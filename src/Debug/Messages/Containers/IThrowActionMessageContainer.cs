/*
 * Adds critical, shield-broken and failed-approach templates on top of the attack message set.
 */
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Messages.Containers
{
    /// <summary>
    /// Messages of a javelin throw.
    /// </summary>
    public interface IThrowActionMessageContainer : IAttackMessageContainer
    {
        CombatMessageTemplate Critical { get; }
        CombatMessageTemplate ShieldBroken { get; }
        CombatMessageTemplate FailApproach { get; }
    }
}
