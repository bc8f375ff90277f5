/*
 * Joins alert text and raises a static event that carries it to whichever listener is subscribed,
 * along with an optional continue callback and a forced display time. The enumerable overloads
 * drop null or empty parts, join the rest with newlines and pass the result to the string
 * overload. Only the string overload raises the event, and with no subscriber nothing happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Management.Alerts
{
    public static class AlertDispatcher
    {
        public static event EventHandler<AlertEventArgs> MessageDispatched;

        public static void Dispatch(IEnumerable<string> messagePart)
        {
            AlertDispatcher.Dispatch(messagePart, null, 0);
        }

        public static void Dispatch(IEnumerable<string> messageParts, UnityAction actionOnContinue, float forceDisplayTime)
        {
            // Empty parts are filtered out before the first MoveNext. A sequence made only of
            // empty parts therefore returns early and sends no alert at all.
            var iterator = messageParts.Where(mp => !String.IsNullOrEmpty(mp)).GetEnumerator();
            if (!iterator.MoveNext()) return;

            var messageBuilder = new StringBuilder(iterator.Current);
            // Later parts are each preceded by a newline, so ["a", "", "b"] becomes "a", a
            // newline, then "b".
            while (iterator.MoveNext())
            {
                messageBuilder.Append(Environment.NewLine);
                messageBuilder.Append(iterator.Current);
            }

            AlertDispatcher.Dispatch(messageBuilder.ToString(), actionOnContinue, forceDisplayTime);
        }

        public static void Dispatch(string message)
        {
            AlertDispatcher.Dispatch(message, null, 0);
        }

        public static void Dispatch(string message, UnityAction actionOnContinue, float forceDisplayTime)
        {
            if (MessageDispatched == null) return;
            MessageDispatched(null, new AlertEventArgs(message, actionOnContinue, forceDisplayTime));
        }
    }
}
