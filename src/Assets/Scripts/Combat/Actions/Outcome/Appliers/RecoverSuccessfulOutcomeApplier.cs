/*
 * Applies a successful recover: the performer pays the fatigue cost and regains stance. Both
 * amounts are added as given, with no bound checked here.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class RecoverSuccessfulOutcomeApplier : IOutcomeApplier
    {
        private RecoverSuccessfulData data;

        public RecoverSuccessfulOutcomeApplier(RecoverSuccessfulData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Stats.Fatigue += data.FatigueCost;
            data.Performer.Stats.Stance += data.StanceRecovered;
        }
    }
}
