using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Utils;
using System;
using System.Collections;
using UnityEngine;

namespace Vellezo.Dorvevan.GameOver
{
    /// <summary>
    /// Controls the overall flow of the GameOverScreen
    /// </summary>
    public class GameOverScreen : MonoBehaviour
    {
        /// <summary>
        /// The waiting period before transitioning to gameover screen
        /// </summary>
        [SerializeField]
        private float initialPause;

        /// <summary>
        /// Handles the overall screen fade of the game
        /// </summary>
        [SerializeField]
        private PlainFader fader;

        /// <summary>
        /// Used to show and hide the game over screen.
        /// </summary>
        [SerializeField]
        private CanvasGroup gameOverScreen;

        /// <summary>
        /// Event triggered when screen is played
        /// </summary>
        public event EventHandler PlayScreenCompleted;

        /// <summary>
        /// Triggers the game over screen transition.
        /// Pauses the game, waits for a delay, fades out the screen.
        /// </summary>
        /// <param name="enforcer">The performer of the overall game over actions, like erasing the save file, closing all dialogs and starting the gameoverscreen.</param>
        /// <returns>IEnumerator for game over screen coroutine</returns>
        public IEnumerator PlayScreen(IGameOverEnforcer enforcer)
        {
            // Hidden first so the screen only appears after enforcement.
            CanvasGroupManipulator.Hide(gameOverScreen);
            // WaitForSeconds uses scaled time, so the delay follows Time.timeScale.
            yield return new WaitForSeconds(initialPause);
            yield return StartCoroutine(fader.Fade(1f));

            // Runs between the two fades, after the fade to 1 and before the screen is shown.
            enforcer.Enforce();

            CanvasGroupManipulator.Show(gameOverScreen);
            yield return StartCoroutine(fader.Fade(0f));

            // With no subscribers the coroutine just ends; scoring starts only through this event.
            if (PlayScreenCompleted == null)
            {
                yield break;
            }
            PlayScreenCompleted(this, null);
        }

        private void OnValidate()
        {
        }
    }
}
