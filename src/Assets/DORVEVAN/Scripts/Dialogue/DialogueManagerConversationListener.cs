using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Dialogue
{
    /// <summary>
    /// Sits on the Dialogue Manager and tells everybody when a conversation starts or ends.
    /// </summary>
    public class DialogueManagerConversationListener : MonoBehaviour
    {
        public static event EventHandler ConversationStarted;

        public static event EventHandler ConversationFinished;

        // UNITY (messages sent by the Dialogue System)
        private void OnConversationStart(Transform actor)
        {
            ConversationStarted?.Invoke(this, EventArgs.Empty);
        }

        private void OnConversationEnd(Transform actor)
        {
            ConversationFinished?.Invoke(this, EventArgs.Empty);
        }
    }
}
