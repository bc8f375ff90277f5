/*
 * Simulates the wear that enemies already carry when met after earlier rotations. Each enemy loses
 * rolled health, capped at a fraction of its max health, and gains rolled fatigue, both drawn from
 * the injected settings.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Rotation
{
    public class RotationsPastApplier : IRotationsPastApplier
    {
        private IRotationEnemySettings rotationSettings;

        public RotationsPastApplier(IRotationEnemySettings rotationSettings)
        {
            this.rotationSettings = rotationSettings;
        }

        public void ApplyPastForNewRotation(ICollection<ICharacter> enemies, int rotation, float rotationFraction, IRandom random)
        {
            // A partial rotation rounds up: rotation 2 with fraction 0.3 gives impact rotation 3,
            // while fraction 0 leaves it at 2.
            int impactRotation = Mathf.CeilToInt(rotation + rotationFraction);

            foreach (ICharacter enemy in enemies)
            {
                // Example: max health 80 and percentage 0.25 cap the loss at 20, so a rolled loss
                // of 27 is cut to 20.
                int maxHealthLoss = Mathf.FloorToInt(enemy.Stats.MaxHealth * rotationSettings.MaxHealthLossPercentage);
                int healthLoss = Mathf.Min(rotationSettings.GetHealthLoss(impactRotation, random), maxHealthLoss);

                enemy.Stats.Health -= healthLoss;
                enemy.Stats.Fatigue += rotationSettings.GetFatigue(impactRotation, random);
            }
        }

        public void MemoAtRotationEnd(ICollection<ICharacter> enemiesAlive, bool fallBack)
        {
        }
    }
}
