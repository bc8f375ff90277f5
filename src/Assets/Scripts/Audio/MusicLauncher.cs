/*
 * Switches the shared music player on enable, playing the assigned clip or stopping the music when
 * none is set. On disable it can optionally stop its own clip. It needs AudioPlayerLocator to hold
 * a music player before it is enabled.
 */
using Vellezo.Dorvevan.Audio;
using UnityEngine;

namespace Vellezo.Dorvevan.Audio
{
    public class MusicLauncher : MonoBehaviour
    {
        [SerializeField] 
        [Tooltip("The music clip to play when the component is enabled. If left blank, this launcher will just stop" +
                 " whatemer music is currently playing")] 
        private AudioClip musicClip;

        [SerializeField]
        [Tooltip("Stops the music when the component is disabled")]
        private bool interruptOnDisable;

        private void OnEnable()
        {
            if (musicClip != null) {
                AudioPlayerLocator.MusicPlayer.Play(musicClip);
            } else {
                AudioPlayerLocator.MusicPlayer.Stop();
            }
        }

        private void OnDisable()
        {
            // With AudioPlayer, Stop(clip) acts only if this clip is the one playing, so music
            // already changed by another launcher is left alone.
            if (interruptOnDisable && musicClip != null) {
                AudioPlayerLocator.MusicPlayer.Stop(musicClip);
            }
        }
    }
}
