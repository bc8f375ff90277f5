/*
 * Depicts an action with no effect by playing the performer's NoAction animation and reporting
 * completion when that animation finishes.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors
{
    public class NullOutcomeDepictor : OutcomeDepictor
    {
        ICharacter performer;

        public NullOutcomeDepictor(ICharacter performer)
        {
            this.performer = performer;
        }

        public override void Depict()
        {
            // The listener is attached before NoAction starts, so a finish raised during the call
            // still arrives.
            ListenForCompletion(new SingleDepictionFinishListener(performer.Fighter.Depiction));

            performer.Fighter.Depiction.NoAction();
        }
    }
}
