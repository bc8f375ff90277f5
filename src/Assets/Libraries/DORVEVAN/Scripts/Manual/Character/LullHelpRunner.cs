/*
 * Explains the lull screen in three awaited sections: the base actions, the time left, and the
 * indicators. Run activates the object and starts a coroutine. For each section, the coroutine
 * passes one highlighter, its list of texts and a shared translator to the inherited
 * RunHelpSection. The texts for the last section depend on the input device, because the hotkeys
 * text is added only when touch input is not in use. The object deactivates itself when the
 * sequence ends.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Highlighters;
using Vellezo.Dorvevan.Utils;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Gives a simple help in the lull screen.
    /// </summary>
    public class LullHelpRunner : HelpRunner
    {
        [Header("Highlighters")]
        [SerializeField]
        [Tooltip("Highlights the base action section")]
        private HelpHighlighter baseActionHighlighter;

        [SerializeField]
        [Tooltip("Highlights the time left section")]
        private HelpHighlighter timeHighlighter;

        [SerializeField]
        [Tooltip("Highlights the indicators")]
        private HelpHighlighter indicatorsHighlighter;

        [Header("Help texts")]
        [SerializeField]
        private string introductoryMessage;

        [SerializeField]
        private string actionsMessage;

        [SerializeField]
        private string hourglassMessage;

        [SerializeField]
        private string moodMessage;

        [SerializeField]
        private string virtueMessage;

        [SerializeField]
        private string opinionsMessage;

        /// <summary>
        /// This text is declared after the indicator texts, but RunHelp shows it in the second
        /// section, on its own.
        /// </summary>
        [SerializeField]
        private string timeMessage;

        /// <summary>
        /// This text is shown only on devices where DeviceInteraction reports no touch input.
        /// </summary>
        [SerializeField]
        private string hotkeysMessage;

        public void Run()
        {
            // The object must be active for StartCoroutine to work.
            gameObject.SetActive(true);
            StartCoroutine(RunHelp());
        }

        private IEnumerator RunHelp()
        {
            ILocalizer translator = TranslationLocator.Translator;

            yield return StartCoroutine(RunHelpSection(baseActionHighlighter,
                new List<string> { introductoryMessage, actionsMessage, hourglassMessage }, translator));
            
            yield return StartCoroutine(RunHelpSection(timeHighlighter,
                new List<string> { timeMessage }, translator));

            // The list is built before the section starts, so the device check happens once per
            // run. It gives three texts on touch devices and four otherwise.
            List<string> lastMessages = new List<string>() { moodMessage, virtueMessage, opinionsMessage };
            if (!DeviceInteraction.UsingTouch())
                lastMessages.Add(hotkeysMessage);
            yield return StartCoroutine(RunHelpSection(indicatorsHighlighter, lastMessages, translator));

            // The object stays active until the indicators section completes.
            gameObject.SetActive(false);
        }

        private void OnValidate()
        {
        }
    }
}
