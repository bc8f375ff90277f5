/*
 * Gives dialogues two calls, each of which hands one inspector-set clip, battle or titles, to the
 * shared music player from AudioPlayerLocator.
 */
using Vellezo.Dorvevan.Audio;
using UnityEngine;

namespace Vellezo.Dorvevan.Dialogue
{
    /// <summary>
    /// Plays the music that the dialogues ask for.
    /// </summary>
    public class DialogueJukebox : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Music played when a dialogue turns to battle")]
        private AudioClip battleMusic;

        [SerializeField]
        [Tooltip("Music played on the titles")]
        private AudioClip titlesMusic;

        /// <summary>
        /// The clip is forwarded as set in the inspector, so an unassigned field is passed on as
        /// null.
        /// </summary>
        public void PlayBattleMusic()
        {
            AudioPlayerLocator.MusicPlayer.Play(battleMusic);
        }

        public void PlayTitlesMusic()
        {
            AudioPlayerLocator.MusicPlayer.Play(titlesMusic);
        }
    }
}
