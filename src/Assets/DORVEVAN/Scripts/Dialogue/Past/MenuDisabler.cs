/*
 * Hides this menu object while a message log display is open and restores it when the log closes.
 * Start registers this component as the receiver on the log display opener. MessageLogDisplayed
 * records whether the object was active, deactivates it and subscribes to Closed. The Closed
 * handler unsubscribes, clears the reference and reactivates the object only if it had been
 * active.
 */
using System;
using UnityEngine;
using Vellezo.Dorvevan.Common.UI;

namespace Vellezo.Dorvevan.Dialogue.Past
{
    public class MenuDisabler : MonoBehaviour, IMessageLogDisplayReceiver
    {
        [SerializeField]
        [Tooltip("The component producing the message log display for the dialogue window")]
        private TextContentLogDisplayOpener messageLogDisplayProducer;

        private MessagesLogDisplay logDisplay;
        private bool wasActiveOnLog;

        // PUBLIC
        public void MessageLogDisplayed(MessagesLogDisplay logDisplay)
        {
            this.logDisplay = logDisplay;
            // Recorded so that closing the log does not activate a menu that was already hidden.
            wasActiveOnLog = gameObject.activeInHierarchy;
            if (wasActiveOnLog) {
                gameObject.SetActive(false);
            }

            logDisplay.Closed += LogDisplay_Closed;
        }


        // UNITY
        private void Awake()
        {
            wasActiveOnLog = false;
        }

        private void Start()
        {
            messageLogDisplayProducer.SetMessageLogDisplayReceiver(this);
        }

        private void LogDisplay_Closed(object sender, EventArgs e)
        {
            logDisplay.Closed -= LogDisplay_Closed;
            logDisplay = null;

            if (wasActiveOnLog) {
                gameObject.SetActive(true);
            }

            wasActiveOnLog = false;
        }

        private void OnValidate()
        {
        }
    }
}
