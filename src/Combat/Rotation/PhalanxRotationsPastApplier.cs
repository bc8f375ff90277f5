/*
 * Carries the health and fatigue of surviving phalanx enemies from one rotation to the next,
 * matched by position. MemoAtRotationEnd records them, and ApplyPastForNewRotation writes them
 * back and applies one recovery step per rotation passed. Before any memo the lists are empty, so
 * nothing changes.
 */
using System.Collections.Generic;
using System.Linq;
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Rotation
{
    /// <summary>
    /// The phalanx met in the new rotation is the one left at the end of the last one:
    /// it keeps its wounds and fatigue, recovering some of them for every rotation passed.
    /// </summary>
    public class PhalanxRotationsPastApplier : IRotationsPastApplier
    {
        private IRotationEnemySettings rotationSettings;
        private PhalanxRegenerateActionHelper regenHelper;
        private List<int> survivorsHealth;
        private List<int> survivorsFatigue;
        /// <summary>
        /// Rotation of the previous apply call; it starts at zero.
        /// </summary>
        private int lastRotation;

        public PhalanxRotationsPastApplier(IRotationEnemySettings rotationSettings, PhalanxRegenerateActionHelper regenHelper)
        {
            this.rotationSettings = rotationSettings;
            this.regenHelper = regenHelper;
            survivorsHealth = new List<int>();
            survivorsFatigue = new List<int>();
        }

        public void ApplyPastForNewRotation(ICollection<ICharacter> enemies, int rotation, float rotationFraction, IRandom random)
        {
            // With lastRotation 2 and rotation 5, three recovery steps run; a rotation not above
            // lastRotation runs none.
            int rotationsPassed = rotation - lastRotation;
            lastRotation = rotation;

            int i = 0;
            // Take limits the loop to the number of recorded survivors, and enemies beyond that
            // count keep their current stats.
            foreach (ICharacter enemy in enemies.Take(survivorsHealth.Count))
            {
                enemy.Stats.Health = survivorsHealth[i];
                enemy.Stats.Fatigue = survivorsFatigue[i];
                for (int r = 0; r < rotationsPassed; r++)
                {
                    // Each step subtracts floor(Endurance × PhalanxFatigueRecovered), so Endurance
                    // 7 at 0.5 removes 3; health then regenerates only if the helper allows it.
                    enemy.Stats.Fatigue -= Mathf.FloorToInt(enemy.Attributes.Endurance * rotationSettings.PhalanxFatigueRecovered);
                    if (regenHelper.ShouldRegenerate(enemy.Stats.Health, enemy.Stats.MaxHealth))
                    {
                        enemy.Stats.Health += regenHelper.RegenerateQuantity();
                    }
                }
                i++;
            }
        }

        public void MemoAtRotationEnd(ICollection<ICharacter> enemiesAlive, bool fallBack)
        {
            survivorsHealth = enemiesAlive.Select(e => e.Stats.Health).ToList();
            survivorsFatigue = enemiesAlive.Select(e => e.Stats.Fatigue).ToList();
        }
    }
}
