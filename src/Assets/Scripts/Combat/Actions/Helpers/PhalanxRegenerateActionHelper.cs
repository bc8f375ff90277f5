/*
 * Holds a regeneration action's serialized health range, cooldown and sound, rolls how much to
 * restore, and decides whether enough health is missing to act.
 */
using Vellezo.Dorvevan.Audio;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Actions.Helpers
{
    [CreateAssetMenu(fileName = "PhalanxRegenerateActionHelper", menuName = "Dorvevan/Combat/ActionHelpers/Phalanx/Regenerate")]
    public class PhalanxRegenerateActionHelper : ActionHelper
    {
        [SerializeField]
        private int regenerateMin;
        [SerializeField]
        private int regenerateMax;
        [SerializeField]
        private int cooldown;
        [SerializeField]
        private AudioEvent sound;

        public AudioEvent Sound { get { return sound; } }
        public int Cooldown { get { return cooldown; } }

        public int RegenerateQuantity()
        {
            return GetRandomGenerator().RollInterval(regenerateMin, regenerateMax);
        }

        /// <summary>
        /// Regenerates only when at least regenerateMax health is missing. With a max health of 100
        /// and a regenerateMax of 15, health 85 qualifies and health 86 does not.
        /// </summary>
        public bool ShouldRegenerate(int health, int maxHealth)
        {
            return maxHealth - health >= regenerateMax;
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
