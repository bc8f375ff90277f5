/*
 * Applies a failed feint: the performer pays fatigue, yet the defender is still marked as attacked
 * and is the one losing stance.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class FeintFailedOutcomeApplier : IOutcomeApplier
    {
        private FeintFailedData data;

        public FeintFailedOutcomeApplier(FeintFailedData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Stats.Fatigue += data.FatigueCost;
            data.Defender.Fighter.WasAttackedSinceLastAction = true;
            data.Defender.Stats.Stance -= data.StanceLoss;
        }
    }
}
