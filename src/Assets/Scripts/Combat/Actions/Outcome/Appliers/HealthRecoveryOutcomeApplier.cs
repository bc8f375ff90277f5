/*
 * Applies a health recovery: the cooldown goes to the performer's cooldown regulator and the
 * regenerated health is added. No bound is checked here.
 */
using Vellezo.Dorvevan.Combat.Actions.Outcome.Data;

namespace Vellezo.Dorvevan.Combat.Actions.Outcome.Appliers
{
    public class HealthRecoveryOutcomeApplier : IOutcomeApplier
    {
        private HealthRecoveryData data;

        public HealthRecoveryOutcomeApplier(HealthRecoveryData data)
        {
            this.data = data;
        }

        public void Apply()
        {
            data.Performer.Fighter.CooldownRegulator.AddCooldown(data.Cooldown);
            data.Performer.Stats.Health += data.RegenHealth;
        }
    }
}
