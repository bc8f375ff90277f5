/*
 * Sets a canvas group's alpha and raycast blocking directly, or fades the alpha toward a target
 * over a configured duration in a coroutine the caller runs.
 */
using System.Collections;
using UnityEngine;

namespace Vellezo.Dorvevan.Common.UI
{
    /// <summary>
    /// Performs a simple fading effect
    /// </summary>
    public class FadingPerformer : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup fader;

        [SerializeField]
        private float fadeDuration = 1; // Fade duration in seconds


        public void SetFaderInstantAlpha(float alpha)
        {
            fader.alpha = alpha;
        }

        public void SetFaderBlocksRaycasts(bool blocksRaycasts)
        {
            fader.blocksRaycasts = blocksRaycasts;
        }

        public IEnumerator PerformFading(float finalAlpha)
        {
            // Speed comes from the starting gap, so any fade takes fadeDuration seconds: going
            // from 1 to 0 over 2 seconds moves 0.5 per second. It uses unscaled time, so the fade
            // still runs while time is paused.
            float fadeSpeed = Mathf.Abs(fader.alpha - finalAlpha) / fadeDuration;
            
            while (!Mathf.Approximately(fader.alpha, finalAlpha))
            {
                fader.alpha = Mathf.MoveTowards(fader.alpha, finalAlpha, fadeSpeed * Time.unscaledDeltaTime);
                yield return null;
            }
        }

        private void OnValidate()
        {
        }
    }
}
