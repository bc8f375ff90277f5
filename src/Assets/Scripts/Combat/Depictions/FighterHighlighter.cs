/*
 * Shows or hides one highlight overlay on a fighter's picture. TurnOn makes the canvas group fully
 * opaque and fires the Animator's "Launch" trigger. TurnOff only sets the alpha back to 0.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Depictions
{
    [RequireComponent(typeof(CanvasGroup))]
    [RequireComponent(typeof(Animator))]
    public class FighterHighlighter : MonoBehaviour
    {

        private CanvasGroup canvasGroup;
        private Animator animator;

        private void Awake()
        {
            canvasGroup = GetComponent<CanvasGroup>();
            animator = GetComponent<Animator>();
        }

        /// <summary>
        /// The trigger name is hashed once per instance, so TurnOn does no string lookup.
        /// </summary>
        int launchHash = Animator.StringToHash("Launch");

        public void TurnOn()
        {
            canvasGroup.alpha = 1;
            animator.SetTrigger(launchHash);
        }

        /// <summary>
        /// Only hides the overlay. It leaves the Animator alone, so a launch animation that is
        /// still running keeps playing while invisible.
        /// </summary>
        public void TurnOff()
        {
            canvasGroup.alpha = 0;
        }
    }
}
