/*
 * Applies a failed knockdown: the attacker pays fatigue and loses its own stance. The defender is
 * marked as attacked and loses stance too, by a separate amount.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class KnockdownFailedOutcomeApplier : IOutcomeApplier
    {
        private KnockdownFailedData data;

        public KnockdownFailedOutcomeApplier(KnockdownFailedData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Attacker.Stats.Fatigue += data.FatigueCost;
            data.Attacker.Stats.Stance -= data.AttackerStanceLoss;
            data.Defender.Fighter.WasAttackedSinceLastAction = true;
            data.Defender.Stats.Stance -= data.DefenderStanceLoss;
        }
    }
}
