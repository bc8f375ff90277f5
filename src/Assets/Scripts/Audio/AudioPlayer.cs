/*
 * Wraps one AudioSource and plays either randomised audio events or a single looping-style clip on
 * it. Every play call first runs the beforePlay action chosen in the constructor, which either
 * stops the source or does nothing. Playing or stopping a specific clip checks which clip is
 * loaded and whether the source is running. Volume is applied to the source and also stored in
 * PlayerPrefs under the name passed at construction.
 */
using System;
using Vellezo.Dorvevan.Rng;
using UnityEngine;

namespace Vellezo.Dorvevan.Audio
{
    public class AudioPlayer : IAudioPlayer
    {
        //Con exclusive a true, si lancian dos cortos caminar pasos en rapida sucesión, solo se oye
        //el segundo, cortando el primero
        public AudioPlayer(AudioSource source, string name, bool exclusive = false)
        {
            this.source = source;
            this.name = name;

            if (exclusive) {
                // The source is stopped before every Play call on this player, including audio
                // events.
                beforePlay = () => this.source.Stop();
            } else {
                beforePlay = () => {};
            }
        }

        private AudioSource source;
        private string name;
        private Action beforePlay;

        public void Play(AudioEvent audioEvent)
        {
            beforePlay();
            audioEvent.Play(source, RandomLocator.RandomGenerator);
        }

        public void Play(AudioClip audioClip)
        {
            // Requesting the clip that is already playing is ignored, so it does not restart from
            // the beginning.
            if (IsPlayingClip(audioClip)) {
                return;
            }
            beforePlay();
            source.clip = audioClip;
            source.Play();
        }
        
        public void Stop(AudioClip audioClip)
        {
            if (IsPlayingClip(audioClip)) {
                source.Stop();
            }
        }

        public void Stop()
        {
            if (source.isPlaying) {
                source.Stop();
            }
        }

        public void SetVolume(float volume)
        {
            source.volume = Mathf.Clamp01(volume);
            // The clamped value goes to the source, but the raw argument is saved; with 1.5 the
            // source gets 1 and PlayerPrefs keeps 1.5.
            PlayerPrefs.SetFloat(name, volume);
        }

        public float GetVolume() => source.volume;

        private bool IsPlayingClip(AudioClip audioClip)
        {
            // When no clip is loaded the null-conditional yields null, which never equals an
            // instance ID, so the result is false.
            return source.clip?.GetInstanceID() == audioClip.GetInstanceID() && source.isPlaying;
        } 
    }
}
