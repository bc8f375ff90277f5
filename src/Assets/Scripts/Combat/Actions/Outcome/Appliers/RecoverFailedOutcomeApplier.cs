/*
 * Applies a failed recover: the performer pays the fatigue cost, and its recover counter records
 * one more consecutive failure.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class RecoverFailedOutcomeApplier : IOutcomeApplier
    {
        private FatigueActionData data;

        public RecoverFailedOutcomeApplier(FatigueActionData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Stats.Fatigue += data.FatigueCost;
            data.Performer.Fighter.RecoverCounter.IncreaseConsecutiveFailures();
        }
    }
}
