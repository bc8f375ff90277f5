/*
 * Shows the canvas group whenever ConversationStarted is raised, and hides it only when Hide is
 * called. The handler is subscribed in Awake and removed in OnDestroy, so the static event stops
 * calling into this component once it is destroyed.
 */
using System;

using UnityEngine;

using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Dialogue.UI
{
    public class ShowOnConversationStart : MonoBehaviour
    {
        [SerializeField]
        private CanvasGroup canvasGroup;

        // PUBLIC
        public void Hide()
        {
            CanvasGroupManipulator.Hide(canvasGroup);
        }

        // UNITY
        private void Awake()
        {
            DialogueManagerConversationListener.ConversationStarted += DialogueManagerConversationListener_ConversationStarted;
        }

        private void OnDestroy()
        {
            DialogueManagerConversationListener.ConversationStarted -= DialogueManagerConversationListener_ConversationStarted;
        }

        private void DialogueManagerConversationListener_ConversationStarted(object sender, EventArgs e)
        {
            CanvasGroupManipulator.Show(canvasGroup);
        }

        private void OnValidate()
        {
        }
    }
}
