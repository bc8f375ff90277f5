/*
 * Editor asset that adds prior wear to a freshly built stat set. Each method rolls an amount from
 * its own min/max pair with the supplied random source, then lowers health, lowers stance or
 * raises fatigue.
 */
using Vellezo.Dorvevan.Characters.Stats;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Generators.Spawn
{
    [CreateAssetMenu(fileName = "PriorDamage", menuName = "Dorvevan/Character/Randomizer/PriorDamage")]
    public class PriorDamage : ScriptableObject, IPriorDamage
    {
        [SerializeField]
        private int healthDamageMin;
        [SerializeField]
        private int healthDamageMax;
        [SerializeField]
        private float stanceDamageMin;
        [SerializeField]
        private float stanceDamageMax;
        [SerializeField]
        private int fatigueMin;
        [SerializeField]
        private int fatigueMax;

        public void ApplyHealthDamage(StatSet stats, IRandom random)
        {
            // Health is kept at 1 or more by this step: 5 health minus a roll of 8 gives 1, not
            // -3. Stance and Fatigue get no such floor here.
            stats.Health = Mathf.Max(1, stats.Health - random.RollInterval(healthDamageMin, healthDamageMax));
        }

        public void ApplyStanceLoss(StatSet stats, IRandom random)
        {
            stats.Stance -= random.RollInterval(stanceDamageMin, stanceDamageMax);
        }

        public void ApplyFatigue(StatSet stats, IRandom random)
        {
            stats.Fatigue += random.RollInterval(fatigueMin, fatigueMax);
        }
    }
}
