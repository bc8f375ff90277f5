using System.Collections;
using UnityEngine;

namespace Vellezo.Dorvevan.Dialogue
{
    /// <summary>
    /// Animation showed when removing an equipment on a dialogue, to let the user know what happened.
    /// </summary>
    public class EquipmentRemovedAlert : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup canvasGroup;

        [SerializeField, Tooltip("Message blinking interval")]
        private float blinkInterval;
        [SerializeField, Tooltip("Number of blinks")]
        private int blinks;
    

        /// <summary>
        /// Opens the message with a blink animation.
        /// </summary>
        public void Open()
        {
            // The object is activated first because Unity cannot start a coroutine on an inactive
            // GameObject.
            gameObject.SetActive(true);
            StartCoroutine(Blink());
        }


        /// <summary>
        /// Closes the message.
        /// </summary>
        public void Close()
        {
            // The blink is stopped before alpha is zeroed, so a pending toggle cannot make the
            // message visible again. The object itself stays active.
            StopAllCoroutines();
            canvasGroup.alpha = 0;
        }

        IEnumerator Blink()
        {
            canvasGroup.alpha = 1;
            for (int i = 0; i < blinks; i++)
            {
                yield return new WaitForSeconds(blinkInterval);
            
                // Alpha toggles between 1 and 0 from a start of 1, so an odd number of blinks ends
                // hidden and an even number, including zero, ends shown.
                canvasGroup.alpha = 1 - canvasGroup.alpha;
            }
        }

        void OnValidate() { }
    }

}
