/*
 * Audio event asset that picks one of several clips at random and plays it once with a random
 * volume and pitch, each drawn from its own configured range.
 */
using Vellezo.Dorvevan.Common.SystemAttributes;
using Vellezo.Dorvevan.Common.Data;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Audio
{
    [CreateAssetMenu(fileName = "AudioEvent", menuName = "Dorvevan/Audio/SimpleEvent")]
    public class SimpleAudioEvent : AudioEvent
    {
        [SerializeField] 
        private AudioClip[] clips;

        [SerializeField]
        private RangedFloat volume;
        [SerializeField] 
        [MinMaxRange(0, 2)]
        private RangedFloat pitch;

        public override void Play(AudioSource source, IRandom random)
        {
            // With no clips nothing plays and the source pitch is left unchanged.
            if(clips.Length == 0) return;
            
            AudioClip clip = clips[random.RollInterval(0, clips.Length - 1)];
            float vol = random.RollInterval(volume.MinValue, volume.MaxValue);
            // Pitch is set on the source itself, so it persists for any later sound on that source
            // until something else sets it.
            source.pitch = random.RollInterval(pitch.MinValue, pitch.MaxValue);
            
            source.PlayOneShot(clip, vol);
        }

        private void OnValidate() {}
    }
}
