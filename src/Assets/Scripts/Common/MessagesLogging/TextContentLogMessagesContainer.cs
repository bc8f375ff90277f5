/*
 * Component that exposes the shared static message log to scene objects. Reading Messages also
 * starts log capture if the log class had not been used yet.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Common.MessagesLogging
{
    public class TextContentLogMessagesContainer : MonoBehaviour, ILogMessagesContainer
    {
        public IEnumerable<string> Messages
        {
            get
            {
                return TextContentLog.Messages;
            }
        }
    }
}
