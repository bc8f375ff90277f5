/*
 * Makes an interactable UI element blink when it starts and fade to a set alpha while the pointer
 * is over it. Awake looks for a regulator on the same GameObject, and Start asks it whether
 * blinking is allowed. If so, the blink coroutine starts and the regulator is notified. Pointer
 * enter, pointer exit and disabling all stop every running coroutine and hide the fader instantly,
 * so a hover cancels a blink in progress and leaving the element leaves it hidden.
 */
using Vellezo.Dorvevan.Common.UI;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Class in charge of highlighting an interactable component in help.
    /// </summary>
    [RequireComponent(typeof(IInteractableHelpRegulator))]
    public class InteractableHelpHighlighter : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        [SerializeField] private PlainFader fader;

        /// <summary>
        /// With zero or a negative value, Blink only hides the fader and never fades it in.
        /// </summary>
        [SerializeField]
        [Tooltip("Number of blinks when animating the highlighter")]
        private int blinks;

        /// <summary>
        /// This is the fade target passed to the fader on pointer enter, replacing whatever alpha
        /// the blink had reached.
        /// </summary>
        [SerializeField]
        [Tooltip("Transparency of this highlighter on hover")]
        private float hoverAlpha;

        private IInteractableHelpRegulator regulator;

        public void OnPointerEnter(PointerEventData eventData)
        {
            // Stopping the coroutines first keeps a running blink from competing with the hover
            // fade.
            InstantTurnOff();
            StartCoroutine(fader.Fade(hoverAlpha));
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            InstantTurnOff();
        }

        private void Awake()
        {
            // A null regulator is used when none is found, so the code that follows never checks
            // for null.
            regulator = GetComponent<IInteractableHelpRegulator>() ?? new NullInteractableHelpRegulator();
        }

        private void Start()
        {
            if (regulator.CanHighlight())
            {
                StartCoroutine(Highlight());
                // The regulator is notified as soon as the blink starts, not when it finishes.
                regulator.Highlighted();
            }
        }

        private void OnDisable()
        {
            // Hiding on disable keeps the element from reappearing half-faded when it is enabled
            // again.
            InstantTurnOff();
        }

        /// <summary>
        /// Handles entering help mode for this highter.
        /// </summary>
        /// <returns>Coroutine</returns>
        private IEnumerator Highlight()
        {
            yield return StartCoroutine(Blink());
        }

        private IEnumerator TurnOff()
        {
            yield return StartCoroutine(fader.Fade(0f));
        }

        private void InstantTurnOff()
        {
            // This stops every coroutine on this behaviour, including Blink and any hover fade.
            StopAllCoroutines();
            fader.InstantHide();
        }

        /// <summary>
        /// Coroutine to play blink animation.
        /// </summary>
        /// <returns>Coroutine</returns>
        private IEnumerator Blink()
        {
            // Each blink starts from hidden and is a full fade in and out; with blinks = 3, the
            // fader goes from 0 to 1 to 0 three times.
            fader.InstantHide();

            for (int i = 0; i < blinks; ++i)
            {
                yield return StartCoroutine(fader.Fade(1f));
                yield return StartCoroutine(fader.Fade(0f));
            }
        }

        private void OnValidate()
        {
        }
    }
}
