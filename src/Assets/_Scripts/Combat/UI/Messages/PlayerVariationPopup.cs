/*
 * Shows player change messages one at a time, at least messageInterval seconds apart. A message
 * that arrives while another is showing is queued. When the interval ends, the next queued message
 * starts; MessageQueueEmptied fires once the queue is empty. Disabling drops the queue and stops
 * pending coroutines.
 */
using Vellezo.Dorvevan.Characters;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Messages
{
    public class PlayerVariationPopup : MonoBehaviour
    {
        public event EventHandler MessageQueueEmptied;

        [Space(10)]
        [SerializeField, Tooltip("Prefab of the messages to display")]
        private CombatMessageText messagePrefab;
        [SerializeField, Tooltip("Minimum time interval between two messages")]
        private float messageInterval;

        private IPlayer player;

        private bool displayingMessage;
        private Queue<string> waitingMessages;

        public void PublishMessage(string message)
        {
            StartCoroutine(DisplayMessage(message));
        }

        /// <summary>
        /// The flag is reset by hand because a stopped coroutine never clears it.
        /// </summary>
        private void OnDisable()
        {
            waitingMessages.Clear();
            StopAllCoroutines();
            displayingMessage = false;
        }

        private IEnumerator DisplayMessage(string message)
        {
            if (displayingMessage)
            {
                // The message waits in the queue, and this coroutine ends at once.
                waitingMessages.Enqueue(message);
                yield break;
            }

            displayingMessage = true;

            var newMessage = Instantiate(messagePrefab, transform);
            newMessage.FeedText(message);

            // This wait only spaces messages apart; each message instance handles its own
            // disappearance.
            yield return new WaitForSeconds(messageInterval);
            displayingMessage = false;

            ProcessNext();
        }

        private void ProcessNext()
        {
            if (waitingMessages.Count > 0)
            {
                StartCoroutine(DisplayMessage(waitingMessages.Dequeue()));
            }
            else
            {
                // Also fires after a single message with nothing queued: it is shown, and the
                // event comes one interval later.
                MessageQueueEmptied?.Invoke(this, null);
            }
        }

        private void Awake()
        {
            displayingMessage = false;
            waitingMessages = new Queue<string>();
        }

        private void OnValidate()
        {
        }
    }
}
