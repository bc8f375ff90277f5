/*
 * Walks the user through the equipment screen in three sections, in a fixed order: the equipment
 * list, the armor summary, then the attack summary. Run activates the object and starts the
 * coroutine. For each section, the coroutine passes one highlighter and its list of texts, with a
 * single translator, to the inherited RunHelpSection and waits for it to finish. After the third
 * section the object deactivates itself.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Highlighters;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Gives a simple help in the Equipment creation section.
    /// </summary>
    public class EquipmentHelpRunner : HelpRunner
    {
        [Header("Highlighters")]
        [SerializeField]
        [Tooltip("Highlights the equipment section")]
        private HelpHighlighter eqHighlighter;

        [SerializeField]
        [Tooltip("Highlights the armor summary section")]
        private HelpHighlighter armorDataHighlighter;

        [SerializeField]
        [Tooltip("Highlights the attack summary section")]
        private HelpHighlighter attackDataHighlighter;

        /// <summary>
        /// These texts are assigned in the Inspector, and RunHelp groups them by section: one for
        /// the equipment list, two for armor and five for attacks.
        /// </summary>
        [Header("Help texts")]
        [SerializeField]
        private string itemDetailsMessage;

        [SerializeField]
        private string armorInitialMessage;

        [SerializeField]
        private string armorCoverMessage;

        [SerializeField]
        private string handinessDataMessage;

        [SerializeField]
        private string meleeDamageDataMessage;

        [SerializeField]
        private string throwDamageDataMessage;

        [SerializeField]
        private string secondActionMessage;

        [SerializeField]
        private string noActionMessage;

        public void Run()
        {
            // Activation has to come before StartCoroutine, which fails on an inactive GameObject.
            gameObject.SetActive(true);
            StartCoroutine(RunHelp());
        }

        private IEnumerator RunHelp()
        {
            ILocalizer translator = TranslationLocator.Translator;

            // Yielding on each nested coroutine keeps the sections strictly sequential.
            yield return StartCoroutine(RunHelpSection(eqHighlighter,
                new List<string> { itemDetailsMessage }, translator));

            yield return StartCoroutine(RunHelpSection(armorDataHighlighter,
                new List<string> { armorInitialMessage, armorCoverMessage }, translator));

            // Five texts are shown in order while the attack summary stays highlighted.
            yield return StartCoroutine(RunHelpSection(attackDataHighlighter,
                new List<string> { handinessDataMessage, meleeDamageDataMessage, throwDamageDataMessage,
                    secondActionMessage, noActionMessage}, translator));
            
            // The object hides itself only after all three sections have finished.
            gameObject.SetActive(false);
        }

        private void OnValidate()
        {
        }
    }
}
