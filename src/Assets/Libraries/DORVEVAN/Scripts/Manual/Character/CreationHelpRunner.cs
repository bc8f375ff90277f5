/*
 * Runs a two-stage guided help on the character creation screen. Run activates this object and
 * starts a coroutine that goes through the sections in a fixed order. Each section pairs one
 * highlighter with a list of help texts, which are handed to the inherited RunHelpSection together
 * with the current translator. Each section is awaited before the next starts, and the object
 * deactivates itself after the last one.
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
    /// Gives a simple help in the creation filling process.
    /// </summary>
    public class CreationHelpRunner : HelpRunner
    {
        [Header("Highlighters")]
        [SerializeField]
        [Tooltip("Highlights the roll related buttons")]
        private HelpHighlighter rollHighlighter;

        [SerializeField]
        [Tooltip("Highlights emphasis controls")]
        private HelpHighlighter emphasisHighlighter;

        [Header("Help texts")]
        [SerializeField]
        private string rollMessage;

        [SerializeField]
        private string checksMessage;

        [SerializeField]
        private string checksRandomnessMessage;

        [SerializeField]
        private string permadeathMessage;

        [SerializeField]
        private string legacyMessage;

        [SerializeField]
        private string emphasisMessage;

        [SerializeField]
        private string moreInfoMessage;

        public void Run()
        {
            gameObject.SetActive(true);
            // The object is activated first because Unity cannot start a coroutine on an inactive
            // GameObject.
            StartCoroutine(RunHelp());
        }

        private IEnumerator RunHelp()
        {
            // The translator is fetched once and shared by every section of this run.
            ILocalizer translator = TranslationLocator.Translator;

            // Yielding on the nested coroutine waits until this section ends, so all five roll
            // texts come before the emphasis section.
            yield return StartCoroutine(RunHelpSection(rollHighlighter,
                new List<string> { rollMessage, checksMessage, checksRandomnessMessage, permadeathMessage, legacyMessage },
                translator));

            yield return StartCoroutine(RunHelpSection(emphasisHighlighter,
                new List<string> { emphasisMessage, moreInfoMessage },
                translator));

            // The runner stays active only while its sections play.
            gameObject.SetActive(false);
        }

        private void OnValidate()
        {
        }
    }
}
