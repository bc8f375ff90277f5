using UnityEngine;

namespace Vellezo.Dorvevan.Audio
{
    /// <summary>
    /// Plays the sounds or the music of the game, at the volume chosen by the player.
    /// </summary>
    public interface IAudioPlayer
    {
        /// <summary>
        /// Accepts either an authored audio event or a bare audio clip.
        /// </summary>
        void Play(AudioEvent audioEvent);
        void Play(AudioClip audioClip);
        void Stop(AudioClip audioClip);
        void Stop();
        void SetVolume(float volume);
        float GetVolume();
    }
}
