    /*
     * Hands each volume slider the audio player it controls when the component wakes: the
     * sound-effects slider gets the locator's sfx player and the music slider its music player.
     */
    using UnityEngine;
    using UnityEngine.UI;
    using Vellezo.Dorvevan.Options.UI;
    using Vellezo.Dorvevan.Audio;
    
    namespace Vellezo.Dorvevan.Options.Audio 
    {
    /// <summary>
        /// Controller for the main volumes (music and sound) of an AudioPalyer.
        /// </summary>
        public class MainVolumeController : MonoBehaviour 
        {
            [SerializeField]
            [Tooltip("Sound effects volume controller")]
            private VolumeSlider sfxSlider;
            [SerializeField]
            [Tooltip("Music volume controller")]
            private VolumeSlider musicSlider;
            
            /// <summary>
            /// This runs in Awake because each VolumeSlider reads its player's volume in Start, so
            /// the player must be set first.
            /// </summary>
            void Awake() {
                this.sfxSlider.InitAudioPlayer(AudioPlayerLocator.SfxPlayer);
                this.musicSlider.InitAudioPlayer(AudioPlayerLocator.MusicPlayer);
            }

            void OnValidate() {
            }
        }
    }
