/*
 * Applies a throw that costs the target its shield: the javelin is consumed and the attacker pays
 * fatigue. The target is marked as attacked and its shield is cleared, while its health is
 * untouched.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class ThrowShieldLostOutcomeApplier : IOutcomeApplier
    {
        private ThrowShieldLostData data;

        public ThrowShieldLostOutcomeApplier(ThrowShieldLostData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Attacker.Inventory.ConsumeJavelin();
            data.Attacker.Stats.Fatigue += data.FatigueCost;
            data.Target.Fighter.WasAttackedSinceLastAction = true;
            data.Target.Inventory.Shield.Clear();
        }
    }
}
