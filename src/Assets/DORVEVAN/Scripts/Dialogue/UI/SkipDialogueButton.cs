/*
 * A button that stops the current dialogue conversation when clicked. Every conversation start
 * deactivates it. EnableSkip reactivates it, keeps its canvas group hidden and shows it after
 * activationDelay seconds of unscaled real time. Awake adds the click listener and the static
 * event subscription; OnDestroy removes the subscription.
 */
using UnityEngine;
using UnityEngine.UI;

using PixelCrushers.DialogueSystem;

using System;
using Vellezo.Dorvevan.Utils;
using System.Collections;

namespace Vellezo.Dorvevan.Dialogue.UI
{
    [RequireComponent(typeof(Button))]
    public class SkipDialogueButton : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("when required, the button is activated after this number of seconds")]
        private float activationDelay;

        [SerializeField]
        private CanvasGroup canvasGroup;

        // PUBLIC
        public void EnableSkip()
        {
            gameObject.SetActive(true);
            // Hidden first so the button stays invisible until ShowDelayed has finished waiting.
            CanvasGroupManipulator.Hide(canvasGroup);
            StartCoroutine(ShowDelayed());
        }

        // UNITY
        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(SkipDialogue);
            DialogueManagerConversationListener.ConversationStarted += DialogueManagerConversationListener_ConversationStarted;
        }

        private void OnDestroy()
        {
            DialogueManagerConversationListener.ConversationStarted -= DialogueManagerConversationListener_ConversationStarted;
        }

        private void DialogueManagerConversationListener_ConversationStarted(object sender, EventArgs e)
        {
            // Deactivating the object also stops a pending ShowDelayed coroutine, so a delay
            // started earlier cannot reveal the button in the new conversation.
            if (gameObject.activeSelf) {
                gameObject.SetActive(false);
            }
        }

        private IEnumerator ShowDelayed()
        {
            yield return new WaitForSecondsRealtime(activationDelay);
            CanvasGroupManipulator.Show(canvasGroup);
        }

        private void SkipDialogue()
        {
            DialogueManager.StopConversation();
        }

        private void OnValidate()
        {
        }
    }
}
