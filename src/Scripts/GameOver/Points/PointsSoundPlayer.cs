using Vellezo.Dorvevan.Audio;
using UnityEngine;

namespace Vellezo.Dorvevan.GameOver.Points
{
    /// <summary>
    /// Class that handles the sound that trabsitions the total score of the game
    /// </summary>
    public class PointsSoundPlayer : MonoBehaviour
    {
        [SerializeField]
        private AudioEvent pointsAudio;

        public void PlaySoundEffect()
        {
            // Plays through the shared SFX player rather than a local AudioSource.
            AudioPlayerLocator.SfxPlayer.Play(pointsAudio);
        }

        private void OnValidate()
        {
        }
    }
}
