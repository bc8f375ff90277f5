using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Messages.Containers
{
    /// <summary>
    /// Messages of an action that either succeeds or fails.
    /// </summary>
    public interface IBasicMessageContainer
    {
        CombatMessageTemplate Opening { get; }
        CombatMessageTemplate Success { get; }
        CombatMessageTemplate Failure { get; }
    }
}
