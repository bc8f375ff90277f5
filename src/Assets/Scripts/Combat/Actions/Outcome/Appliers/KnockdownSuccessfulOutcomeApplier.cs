/*
 * Applies a successful knockdown: the performer pays fatigue, and the victim is marked as attacked
 * and loses stance. The performer's stance stays as it is.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class KnockdownSuccessfulOutcomeApplier : IOutcomeApplier
    {
        private StanceLossActionData data;

        public KnockdownSuccessfulOutcomeApplier(StanceLossActionData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Stats.Fatigue += data.FatigueCost;
            data.Victim.Fighter.WasAttackedSinceLastAction = true;
            data.Victim.Stats.Stance -= data.StanceLoss;
        }
    }
}
