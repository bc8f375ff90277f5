/*
 * Fades a canvas group in or out over fadeDuration seconds. Each call stops the previous fade, so
 * two fades never fight over alpha. Input is enabled only after a fade-in finishes but disabled as
 * soon as a fade-out starts, and Hidden is raised once the fade-out reaches zero.
 */
using Vellezo.Dorvevan.Utils;
using System;
using System.Collections;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI
{
    public class ActionContainerFader : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup canvasGroup;

        [SerializeField]
        private float fadeDuration;

        private Coroutine lastCoroutine;

        public event EventHandler Hidden;

        public IEnumerator Show()
        {
            // Activated first because a coroutine cannot be started on an inactive game object.
            gameObject.SetActive(true);

            StopRunningCoroutine();
            yield return (lastCoroutine = StartCoroutine(Fade(1f)));

            CanvasGroupManipulator.Show(canvasGroup);
            canvasGroup.interactable = true;
            canvasGroup.blocksRaycasts = true;
        }

        public IEnumerator Hide()
        {
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;

            StopRunningCoroutine();
            yield return (lastCoroutine = StartCoroutine(Fade(0f)));

            Hidden?.Invoke(this, null);
        }

        private void StopRunningCoroutine()
        {
            if (lastCoroutine != null)
            {
                StopCoroutine(lastCoroutine);
            }
        }

        private IEnumerator Fade(float finalAlpha)
        {
            // The speed scales with the remaining distance, so any fade lasts fadeDuration.
            // Example: alpha 0.4 to 1 over 0.5 seconds gives 1.2 per second.
            float fadeSpeed = Mathf.Abs(canvasGroup.alpha - finalAlpha) / fadeDuration;

            // Approximately ends the loop within float tolerance of the target, and MoveTowards
            // never overshoots, so alpha lands on the target.
            while (!Mathf.Approximately(canvasGroup.alpha, finalAlpha))
            {
                canvasGroup.alpha = Mathf.MoveTowards(
                    canvasGroup.alpha,
                    finalAlpha,
                    fadeSpeed * Time.deltaTime
                );
                yield return null;
            }
        }
    }
}
