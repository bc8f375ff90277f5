/*
 * Alerts from the static AlertDispatcher event are queued only while this component is enabled,
 * and the queue's head is shown on the panel. The continue button stays locked for that alert's
 * ForceDisplayTime. Each Continue removes the head and shows the next alert, or hides the panel
 * once the queue is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Management.Alerts
{
    // Shows the dispatched alerts one after the other, each until the player continues it
    public class AlertBox : MonoBehaviour
    {
        [SerializeField]
        private GameObject panel;
        [SerializeField]
        private Text text;
        [SerializeField]
        private Button continueButton;

        private Queue<AlertEventArgs> alerts = new Queue<AlertEventArgs>();

        private void Awake()
        {
            continueButton.onClick.AddListener(Continue);
        }

        private void OnEnable()
        {
            AlertDispatcher.MessageDispatched += AlertDispatcher_MessageDispatched;
        }

        private void OnDisable()
        {
            AlertDispatcher.MessageDispatched -= AlertDispatcher_MessageDispatched;
        }

        private void AlertDispatcher_MessageDispatched(object sender, AlertEventArgs e)
        {
            alerts.Enqueue(e);
            // A count of one means the queue was empty and nothing is on screen, so display starts
            // here; any later alert waits for Continue.
            if (alerts.Count == 1)
                StartCoroutine(Show());
        }

        private IEnumerator Show()
        {
            text.text = alerts.Peek().Message;
            panel.SetActive(true);
            continueButton.interactable = false;
            // Example: a ForceDisplayTime of 2 keeps the button disabled for two seconds.
            yield return new WaitForSeconds(alerts.Peek().ForceDisplayTime);
            continueButton.interactable = true;
        }

        // the alert leaves the queue after its action, so that alerts the action dispatches wait their turn
        private void Continue()
        {
            if (alerts.Peek().ActionOnContinue != null)
                alerts.Peek().ActionOnContinue();
            alerts.Dequeue();
            if (alerts.Count > 0)
                StartCoroutine(Show());
            else
                panel.SetActive(false);
        }

        private void OnValidate()
        {
        }
    }
}
