/*
 * Guides the player through the enhancement screen in three single-message steps: the current
 * points, then the enhancement type tabs, then the finish button. Run activates the object and
 * starts the sequence. Each step goes through the inherited RunHelpSection, which waits until its
 * message is done before the next highlighter blinks. The object deactivates itself at the end.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Highlighters;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Gives a simple help in the enhancement section.
    /// </summary>
    public class EnhancementHelpRunner : HelpRunner
    {
        [Header("Highlighters")]
        [SerializeField]
        [Tooltip("Highlights the current points")]
        private HelpHighlighter pointsHighlighter;

        [SerializeField]
        [Tooltip("Highlights enhancement selection tab")]
        private HelpHighlighter typesHighlighter;

        [SerializeField]
        [Tooltip("Highlights the finish button")]
        private HelpHighlighter doneHighlighter;

        [Header("Help texts")]
        [SerializeField]
        private string pointsMessage;

        [SerializeField]
        private string typesMessage;

        [SerializeField]
        private string doneMessage;

        public void Run()
        {
            // The object must be active before StartCoroutine, since Unity cannot start a
            // coroutine on an inactive object.
            gameObject.SetActive(true);
            StartCoroutine(RunHelp());
        }

        private IEnumerator RunHelp()
        {
            ILocalizer translator = TranslationLocator.Translator;

            // A step whose highlighter is inactive in the hierarchy is skipped silently, and the
            // sequence moves on to the next one.
            yield return StartCoroutine(RunHelpSection(pointsHighlighter,
                new List<string> { pointsMessage }, translator));

            yield return StartCoroutine(RunHelpSection(typesHighlighter,
                new List<string> { typesMessage }, translator));

            yield return StartCoroutine(RunHelpSection(doneHighlighter,
                new List<string> { doneMessage }, translator));

            gameObject.SetActive(false);
        }

        private void OnValidate()
        {
        }
    }
}
