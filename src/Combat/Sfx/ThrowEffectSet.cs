/*
 * Asset grouping the audio events for throw outcomes: hit, metal and non-metal armor hits, a miss,
 * and a broken shield where AttackEffectSet has a block. Apart from that it mirrors
 * AttackEffectSet field for field but shares no base with it.
 */
using Vellezo.Dorvevan.Audio;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Sfx
{
    [CreateAssetMenu(fileName = "ThrowSoundEffects", menuName = "Dorvevan/Audio/EffectSet/Throw")]
    public class ThrowEffectSet : ScriptableObject
    {
        [SerializeField] private AudioEvent hit;
        [SerializeField] private AudioEvent metalArmorHit;
        [SerializeField] private AudioEvent nonMetalArmorHit;
        [SerializeField] private AudioEvent miss;
        [SerializeField] private AudioEvent shieldBroken;

        public AudioEvent Hit => hit;

        public AudioEvent MetalArmorHit => metalArmorHit;

        public AudioEvent NonMetalArmorHit => nonMetalArmorHit;

        public AudioEvent Miss => miss;

        public AudioEvent ShieldBroken => shieldBroken;

        private void OnValidate()
        {
        }
    }
}
