/*
 * Applies a javelin hit: the javelin is consumed and fatigue charged. The target is marked as
 * attacked and told of the hit, including whether the player threw. It then takes fatigue derived
 * from the damage, plus the damage itself.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class ThrowSuccessfulOutcomeApplier : IOutcomeApplier
    {
        private ThrowSuccessfulData data;

        public ThrowSuccessfulOutcomeApplier(ThrowSuccessfulData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Attacker.Inventory.ConsumeJavelin();
            data.Attacker.Stats.Fatigue += data.FatigueCost;
            data.Target.Fighter.WasAttackedSinceLastAction = true;
            data.Target.Fighter.SuccessfullyAttacked(data.Attacker.IsThePlayer);
            data.Target.Stats.Fatigue += data.BpTarget.FatigueDamage(data.Damage);
            data.Target.Stats.Health -= data.Damage;
            // Defeat is checked after the damage is applied, so a hit that leaves exactly 0 health
            // also defeats the target.
            if (data.Target.Stats.Health <= 0)
            {
                data.Target.OnDefeat(data.Attacker);
            }
        }
    }
}
