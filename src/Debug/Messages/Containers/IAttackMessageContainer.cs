using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Messages.Containers
{
    /// <summary>
    /// Messages of an attack, which armor can absorb.
    /// </summary>
    public interface IAttackMessageContainer : IBasicMessageContainer
    {
        CombatMessageTemplate Armor { get; }
    }
}
