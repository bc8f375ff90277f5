    using Vellezo.Dorvevan.Audio;
    using UnityEngine;
    using UnityEngine.UI;

    namespace Vellezo.Dorvevan.Options.UI 
    {
        /// <summary>
        /// Slide UI control for volume.
        /// </summary>
        [RequireComponent(typeof(Slider))]
        public class VolumeSlider : MonoBehaviour 
        {
            private IAudioPlayer audioPlayer;
            private Slider slider;

            /// <summary>
            /// Assign the audio player that we will provide
            /// the volume control (music or sound).
            /// </summary>
            public void InitAudioPlayer(IAudioPlayer audioPlayer) {
                this.audioPlayer = audioPlayer;
            }

            void Awake() {
                this.slider = GetComponent<Slider>();
            }

            void Start() {
                this.slider.value = this.audioPlayer.GetVolume();
                // The listener is added after the initial value is set, so the initial sync does
                // not call SetVolume.
                this.slider.onValueChanged.AddListener(this.VolumeChanged);
            }

            void VolumeChanged(float volume) {
                this.audioPlayer.SetVolume(volume);
            }
        }
    }
