/*
 * Builds an outcome made entirely of Null message wrappers, a Null applier and a Null depictor.
 * Only the depictor receives the performer, and no roll or other character is involved.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Outcome;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Messages;

namespace Vellezo.Dorvevan.Combat.Actions.Specific
{
    public class NullSpecificAction : ISpecificAction
    {
        public IActionOutcome Act(ICharacter performer)
        {
            return new ActionOutcome(new NullMessageWrapper(), new NullMessageWrapper(), new NullOutcomeApplier(), new NullOutcomeDepictor(performer));
        }
    }
}
