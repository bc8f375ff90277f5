/*
 * Applies a failed javelin throw: a javelin is consumed, fatigue is paid and the target is marked
 * as attacked. The thrower also loses stance, but only when the data flags a failed approach.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class ThrowFailedOutcomeApplier : IOutcomeApplier
    {
        private ThrowFailedData data;

        public ThrowFailedOutcomeApplier(ThrowFailedData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Attacker.Inventory.ConsumeJavelin();
            data.Attacker.Stats.Fatigue += data.FatigueCost;
            data.Target.Fighter.WasAttackedSinceLastAction = true;
            if (data.FailedApproach)
            {
                // the thrower is caught unprepared by the approaching enemy
                data.Attacker.Stats.Stance -= data.StanceLoss;
            }
        }
    }
}
