/*
 * Shows an outcome text by fading it in, holding it for displayTime seconds, then fading it out.
 */
using Vellezo.Dorvevan.Common.UI;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Dialogue
{
    /// <summary>
    /// Shows for a while the outcome of a dialogue check (success or failure), with the traits checked.
    /// </summary>
    public class CheckOutcomeDisplayer : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Shows the traits that were checked")]
        private Text txtOutcome;

        [SerializeField]
        private PlainFader fader;

        [SerializeField]
        [Tooltip("Seconds the outcome stays fully visible")]
        private float displayTime = 2f;

        public void Show(string outcomeText)
        {
            txtOutcome.text = outcomeText;
            // A new outcome cancels any display still running here, including the nested fades it
            // started, so an earlier fade-out cannot hide the new text.
            StopAllCoroutines();
            StartCoroutine(Display());
        }

        private IEnumerator Display()
        {
            // Each step waits for the previous one to finish.
            yield return StartCoroutine(fader.Fade(1f));
            yield return new WaitForSeconds(displayTime);
            yield return StartCoroutine(fader.Fade(0f));
        }
    }
}
