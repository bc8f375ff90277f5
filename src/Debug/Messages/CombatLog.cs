/*
 * Keeps recent combat messages in memory for display. Each message raised on the static
 * CombatMessageStream event is appended to a LimitedSizeChain created with messageStackSize, and
 * the chain is emptied when combat finishes.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Common.Collections;
using Vellezo.Dorvevan.Common.MessagesLogging;
using Vellezo.Dorvevan.Combat.CustomEvents;
using Vellezo.Dorvevan.Combat.UI;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.Messages
{
    public class CombatLog : MonoBehaviour, ILogMessagesContainer, IFinishCombatListener
    {
        [SerializeField]
        [Tooltip("How many messages are kept in memory")]
        private int messageStackSize;

        private LimitedSizeChain<string> messages;

        public IEnumerable<string> Messages => this.messages;

        public void OnCombatFinished()
        {
            this.messages.Clear();
        }

        private void Awake()
        {
            // Created in Awake, so messageStackSize is read only once; changing it later does not
            // affect the chain.
            this.messages = new LimitedSizeChain<string>(messageStackSize);

            CombatMessageStream.LogMessage += this.CombatMessageStream_LogMessage;
        }

        private void OnDestroy()
        {
            // The event is static, so without unsubscribing it would keep calling this destroyed
            // component.
            CombatMessageStream.LogMessage -= this.CombatMessageStream_LogMessage;
        }

        private void CombatMessageStream_LogMessage(object sender, ActionMessageEventArgs e)
        {
            this.messages.Append(e.Message);
        }
    }
}
