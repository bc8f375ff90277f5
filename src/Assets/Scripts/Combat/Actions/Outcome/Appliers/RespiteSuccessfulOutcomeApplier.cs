/*
 * Applies a successful respite: fatigue drops by the recovered amount, and the performer's respite
 * counter records the respite.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class RespiteSuccessfulOutcomeApplier : IOutcomeApplier
    {
        private RespiteSuccessfulData data;

        public RespiteSuccessfulOutcomeApplier(RespiteSuccessfulData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Stats.Fatigue -= data.FatigueRecovered;
            data.Performer.Fighter.RespiteCounter.Respited();
        }
    }
}
