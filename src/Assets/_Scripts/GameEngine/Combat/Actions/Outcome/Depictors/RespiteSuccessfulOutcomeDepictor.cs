/*
 * Depicts a successful respite by running the performer's Recover animation without sound and
 * reports completion when it finishes.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;
using Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors.Listeners;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Depictors
{
    public class RespiteSuccessfulOutcomeDepictor : OutcomeDepictor
    {
        RespiteSuccessfulData data;

        public RespiteSuccessfulOutcomeDepictor(RespiteSuccessfulData data)
        {
            this.data = data;
        }

        public override void Depict()
        {
            // Only the performer's depiction is awaited; no other fighter is animated, and the
            // listener is attached before the animation starts.
            ListenForCompletion(new SingleDepictionFinishListener(data.Performer.Fighter.Depiction));

            data.Performer.Fighter.Depiction.Recover();
        }
    }
}
