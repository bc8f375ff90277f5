/*
 * Guides the player through the foraging screen in three awaited sections, in a fixed order: the
 * supplies bar, the timer, and the tile info sheet. Run activates the object and starts a
 * coroutine. For each section, the coroutine hands one highlighter, its list of texts and a shared
 * translator to the inherited RunHelpSection, and waits for it to finish before moving on. The
 * object deactivates itself afterwards. The class is internal, so only code in the same assembly
 * can call Run.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Highlighters;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Explains how it is assumed the game is played to a user.
    /// </summary>
    internal class ForagingHelpRunner : HelpRunner
    {
        [Header("Highlighters")]
        [SerializeField]
        [Tooltip("Highlights the supplies bar")]
        private HelpHighlighter suppliesBarHighlighter;

        [SerializeField]
        [Tooltip("Highlights the timer bar")]
        private HelpHighlighter timerHighlighter;

        [SerializeField]
        [Tooltip("Highlights the tile info sheet")]
        private HelpHighlighter tileSheetHighlighter;

        [Header("Help texts")]
        [SerializeField]
        private string suppliesBarMessage;

        [SerializeField]
        private string timerMessage;

        [SerializeField]
        private string tileInfoMessage;

        [SerializeField]
        private string tileSuppliesMessage;

        [SerializeField]
        private string settlementsMessage;

        [SerializeField]
        private string superiorInfluenceMessage;

        [SerializeField]
        private string dragMessage;

        public void Run()
        {
            // Activation comes first because a coroutine cannot start on an inactive GameObject.
            gameObject.SetActive(true);
            StartCoroutine(RunHelp());
        }

        private IEnumerator RunHelp()
        {
            // One translator lookup serves all three sections.
            ILocalizer translator = TranslationLocator.Translator;

            yield return StartCoroutine(RunHelpSection(suppliesBarHighlighter,
                new List<string> { suppliesBarMessage }, translator));

            yield return StartCoroutine(RunHelpSection(timerHighlighter,
                new List<string> { timerMessage }, translator));

            // The tile sheet stays highlighted through five consecutive texts, running from the
            // tile info to dragging.
            yield return StartCoroutine(RunHelpSection(tileSheetHighlighter,
                new List<string> { tileInfoMessage, tileSuppliesMessage, settlementsMessage, superiorInfluenceMessage, dragMessage }, translator));
            
            // The runner hides itself only after the last section has finished.
            gameObject.SetActive(false);
        }

        private void OnValidate()
        {
        }
    }
}
