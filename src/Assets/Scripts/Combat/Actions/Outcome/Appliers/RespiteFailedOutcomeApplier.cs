/*
 * Applies a failed respite: the performer pays the fatigue cost, and nothing else changes.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class RespiteFailedOutcomeApplier : IOutcomeApplier
    {
        private FatigueActionData data;

        public RespiteFailedOutcomeApplier(FatigueActionData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Stats.Fatigue += data.FatigueCost;
        }
    }
}
