/*
 * Tuning asset for a randomly triggered action that exposes a base weight and a rarity. Roulette
 * succeeds only when the cooldown regulator reports no active cooldown and a roll against the
 * rarity succeeds.
 */
using Vellezo.Dorvevan.Combat.Fighters.Regeneration;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.AI
{
    [CreateAssetMenu(fileName = "RouletteConduct", menuName = "Dorvevan/Combat/AI/RouletteConduct")]
    public class RouletteConduct : ScriptableObject
    {
        [SerializeField]
        [Tooltip("The higher this value, the less frequent a regenate action will be")]
        private int rarity;
        [SerializeField]
        [Tooltip("Basic weight of this action for the AI")]
        private float weight;

        public int Rarity
        {
            get
            {
                return rarity;
            }
        }

        public float Weight
        {
            get
            {
                return weight;
            }
        }

        public bool Roulette(ICooldownRegulator cooldownRegulator, IRandom random)
        {
            // Checked first, so no random roll is drawn while the action is cooling down.
            if (cooldownRegulator.IsCooldown())
            {
                return false;
            }
            return random.RollOneToN(rarity);
        }
    }
}
