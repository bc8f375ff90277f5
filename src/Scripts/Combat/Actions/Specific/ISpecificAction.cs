using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Outcome;

namespace Vellezo.Dorvevan.Combat.Actions.Specific
{
    /// <summary>
    /// A combat action with all its choices made, which resolves into an outcome when performed.
    /// </summary>
    public interface ISpecificAction
    {
        IActionOutcome Act(ICharacter performer);
    }
}
