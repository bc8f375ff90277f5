/*
 * Applies a missed attack against a phalanx: the performer pays fatigue and loses stance, while
 * the victim is only marked as attacked.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class VsPhalanxFailedOutcomeApplier : IOutcomeApplier
    {
        private StanceLossActionData data;

        public VsPhalanxFailedOutcomeApplier(StanceLossActionData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            // the attack missed: the attacker is the one losing stance
            data.Performer.Stats.Fatigue += data.FatigueCost;
            data.Performer.Stats.Stance -= data.StanceLoss;
            data.Victim.Fighter.WasAttackedSinceLastAction = true;
        }
    }
}
