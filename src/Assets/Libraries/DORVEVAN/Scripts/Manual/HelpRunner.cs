using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Highlighters;
using Vellezo.Dorvevan.Management.Alerts;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Base class for all stepped help processes.
    /// </summary>
    public abstract class HelpRunner : MonoBehaviour
    {
        /// <summary>
        /// Count of messages in the current section not yet finished; a section only moves on when
        /// it reaches zero. One field is shared by all sections, so sections must run one at a
        /// time.
        /// </summary>
        private int messagesToWaitUntilNextStep;

        /// <summary>
        /// Localizes every key before anything is shown; messages keep the collection's order.
        /// </summary>
        protected IEnumerator RunHelpSection(HelpHighlighter highlighter, ICollection<string> messageLocKeys, ILocalizer translator)
        {
            // Localize messages
            ICollection<string> localizedMessages = new List<string>();
            foreach (string messageLocKey in messageLocKeys)
                localizedMessages.Add(translator.LocalizeKey(messageLocKey));

            // Run texts
            yield return StartCoroutine(RunHelpSection(highlighter, localizedMessages));
        }

        /// <summary>
        /// Each inner collection becomes one message made of its localized lines, each ending in a
        /// newline. For example, two keys give one alert with two lines.
        /// </summary>
        protected IEnumerator RunMergedHelpSection(HelpHighlighter highlighter,
            IEnumerable<ICollection<string>> messageLocKeys, ILocalizer translator)
        {
            // Localize messages
            ICollection<string> localizedMessages = new List<string>();
            foreach (ICollection<string> messageLoc in messageLocKeys)
            {
                // Combine all messages extracted from localization keys into a single text
                StringBuilder combinedText = new StringBuilder();
                foreach (string messageLocKey in messageLoc)
                    combinedText.AppendLine(translator.LocalizeKey(messageLocKey));

                localizedMessages.Add(combinedText.ToString());
            }

            // Run texts
            yield return StartCoroutine(RunHelpSection(highlighter, localizedMessages));
        }

        /// <summary>
        /// Coroutine to run a help section.
        /// </summary>
        /// <param name="highlighter">Highlighter for the help section</param>
        /// <param name="localizedMessages">Localized messages to show in the section</param>
        /// <returns>Coroutine</returns>
        private IEnumerator RunHelpSection(HelpHighlighter highlighter, ICollection<string> localizedMessages)
        {
            // If the highlighter is not active, no point in doing anything further
            if (!highlighter.gameObject.activeInHierarchy)
                yield break;

            // Set counter
            messagesToWaitUntilNextStep = localizedMessages.Count;

            // Show highlighter
            yield return StartCoroutine(highlighter.Highlight());

            // Show messages
            foreach (string strMessage in localizedMessages)
                AlertDispatcher.Dispatch(strMessage, TickMessage, 0);

            // Await for messages to finish
            yield return new WaitUntil(() => messagesToWaitUntilNextStep == 0);

            // Hide highlighter
            yield return StartCoroutine(highlighter.TurnOff());
        }

        /// <summary>
        /// Passed as the completion callback of every dispatched message. Each finished message
        /// lowers the count by one, and an empty section starts at zero, so it ends at once.
        /// </summary>
        private void TickMessage()
        {
            messagesToWaitUntilNextStep -= 1;
        }
    }
}
