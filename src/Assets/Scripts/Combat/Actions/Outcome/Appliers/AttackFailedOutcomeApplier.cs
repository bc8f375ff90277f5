/*
 * Applies a failed attack: the attacker pays fatigue and loses stance, and the target is marked as
 * attacked since its last action.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class AttackFailedOutcomeApplier : IOutcomeApplier
    {
        private AttackFailedData data;

        public AttackFailedOutcomeApplier(AttackFailedData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Attacker.Stats.Fatigue += data.FatigueCost;
            data.Attacker.Stats.Stance -= data.StanceLoss;
            data.Target.Fighter.WasAttackedSinceLastAction = true;
        }
    }
}
