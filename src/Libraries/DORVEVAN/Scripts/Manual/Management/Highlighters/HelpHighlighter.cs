using Vellezo.Dorvevan.Common.UI;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Dorvevan.Manual.Highlighters
{
    /// <summary>
    /// Class in charge of highlighting a component in help.
    /// </summary>
    public class HelpHighlighter : MonoBehaviour
    {
        [SerializeField] private PlainFader fader;

        /// <summary>
        /// With 5 blinks at 0.1 seconds, the blink phase takes 5 × 2 × 0.1 = 1 second before the
        /// final fade to visible.
        /// </summary>
        [SerializeField]
        [Tooltip("Number of blinks when animating the highlighter")]
        private int blinks = 5;

        [SerializeField]
        [Tooltip("Seconds between each blink")]
        private float blinkInterval = 0.1f;

        /// <summary>
        /// Handles entering help mode for this highter.
        /// </summary>
        /// <returns>Coroutine</returns>
        public IEnumerator Highlight()
        {
            yield return StartCoroutine(Blink());
        }

        /// <summary>
        /// Fades the highlight out to zero alpha.
        /// </summary>
        public IEnumerator TurnOff()
        {
            yield return StartCoroutine(fader.Fade(0f));
        }

        /// <summary>
        /// Coroutine play blink animation.
        /// </summary>
        /// <returns>Coroutine</returns>
        private IEnumerator Blink()
        {
            // Zero or negative blinks skip straight to the final fade.
            for (int i = 0; i < blinks; ++i)
            {
                fader.InstantFullyVisible();
                yield return new WaitForSeconds(blinkInterval);

                fader.InstantHide();
                yield return new WaitForSeconds(blinkInterval);
            }

            // Visible version at the end of the animation
            yield return StartCoroutine(fader.Fade(1));
        }
    }
}
