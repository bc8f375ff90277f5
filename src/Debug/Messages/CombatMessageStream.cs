using System;
using Vellezo.Dorvevan.Combat.CustomEvents;

namespace Vellezo.Dorvevan.Combat.Messages
{
    /// <summary>
    /// Hands the messages of the combat actions on to the displays listening to them
    /// </summary>
    public static class CombatMessageStream
    {
        public static event EventHandler<ActionMessageEventArgs> Message;
        public static event EventHandler<ActionMessageEventArgs> LogMessage;

        public static void FeedMessage(string message)
        {
            Message?.Invoke(null, new ActionMessageEventArgs(message));
        }

        public static void FeedLogMessage(string message)
        {
            LogMessage?.Invoke(null, new ActionMessageEventArgs(message));
        }
    }
}
