/*
 * Fades an urge indicator in on request. When combat finishes it cancels any running fade and
 * hides the indicator at once.
 */
using Vellezo.Dorvevan.Common.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI
{
    public class EndNearUrge : MonoBehaviour, IFinishCombatListener
    {
        [SerializeField]
        private PlainFader urgeFader;

        public void OnCombatFinished()
        {
            // Stop a running fade first, or it could make the indicator visible again after the
            // instant hide.
            StopAllCoroutines();
            urgeFader.InstantHide();
        }

        public void Urge()
        {
            StartCoroutine(urgeFader.Fade(1));
        }
        private void OnValidate()
        {
        }
    }
}
