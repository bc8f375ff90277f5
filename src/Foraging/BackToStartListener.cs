/*
 * Raises the static BackToStart event when a 2D trigger is entered, but only once something has
 * first left it.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
    [RequireComponent(typeof(Collider2D))]
    public class BackToStartListener : MonoBehaviour
    {
        public static event EventHandler BackToStart;

        /// <summary>
        /// False after Awake so an overlap already present at start does not fire; the first exit
        /// arms it and nothing disarms it again.
        /// </summary>
        private bool canBeTriggered;

        private void Awake()
        {
            canBeTriggered = false;
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (canBeTriggered)
            {
                // Sender and event arguments are both null.
                BackToStart?.Invoke(null, null);
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (!canBeTriggered)
            {
                canBeTriggered = true;
            }
        }
    }
}
