using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Messages.Containers
{
    /// <summary>
    /// Messages of an action that the defender can resist.
    /// </summary>
    public interface IResistableActionMessageContainer : IBasicMessageContainer
    {
        CombatMessageTemplate Resist { get; }
    }
}
