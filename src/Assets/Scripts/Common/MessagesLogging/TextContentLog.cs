/*
 * Keeps the 30 most recent alert messages in process-wide static memory. The static constructor
 * creates the buffer and subscribes to AlertDispatcher, so capture starts the first time this
 * class is used, and messages dispatched before that are not recorded.
 */
using Vellezo.Dorvevan.Common.Collections;
using Vellezo.Dorvevan.Management.Alerts;
using System;
using System.Collections.Generic;

namespace Vellezo.Dorvevan.Common.MessagesLogging
{
    public static class TextContentLog
    {
        private const int LOG_SIZE = 30; // Log will maintain at most 30 latest messages
        private static LimitedSizeChain<string> messages;

        static TextContentLog()
        {
            messages = new LimitedSizeChain<string>(LOG_SIZE);
            AlertDispatcher.MessageDispatched += AlertDispatcher_MessageDispatched;
        }

        private static void AlertDispatcher_MessageDispatched(object sender, Management.Alerts.AlertEventArgs e)
        {
            FeedMessage(e.Message);
        }

        public static IEnumerable<string> Messages
        {
            get
            {
                return messages;
            }
        }

        /// <summary>
        /// Null, empty and whitespace-only messages are dropped. Once 30 are held, the 31st evicts
        /// the oldest.
        /// </summary>
        public static void FeedMessage(string message)
        {
            if (!String.IsNullOrWhiteSpace(message))
                messages.Append(message);
        }
    }
}
