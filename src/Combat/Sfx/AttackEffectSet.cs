/*
 * Asset grouping the audio events for attack outcomes: a plain hit, hits on metal or non-metal
 * armor, a miss and a block. Each one is assigned in the inspector and exposed read-only; nothing
 * here chooses or plays them.
 */
using Vellezo.Dorvevan.Audio;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Sfx
{
    [CreateAssetMenu(fileName = "AttackSoundEffects", menuName = "Dorvevan/Audio/EffectSet/Attack")]
    public class AttackEffectSet : ScriptableObject
    {
        [SerializeField] private AudioEvent hit;
        [SerializeField] private AudioEvent metalArmorHit;
        [SerializeField] private AudioEvent nonMetalArmorHit;
        [SerializeField] private AudioEvent miss;
        [SerializeField] private AudioEvent block;

        public AudioEvent Hit => hit;

        public AudioEvent MetalArmorHit => metalArmorHit;

        public AudioEvent NonMetalArmorHit => nonMetalArmorHit;

        public AudioEvent Miss => miss;

        public AudioEvent Block => block;

        private void OnValidate()
        {
        }
    }
}
