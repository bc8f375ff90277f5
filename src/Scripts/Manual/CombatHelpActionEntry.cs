/*
 * Fills a help text with the description of one combat action each time the object is enabled. It
 * takes the four colored headers from a shared header set, then writes a success line, a failure
 * line, a fatigue cost line, the indicators header and one line per indicator, and puts the result
 * into the text component. The translator is looked up again on each composition.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Manual
{
    public class CombatHelpActionEntry : MonoBehaviour
    {
        [SerializeField]
        private CombatHelpActionHeaderSet actionHeaders;

        [Space(10)]
        [SerializeField]
        [Tooltip("Success description")]
        private string successLocKey;

        /// <summary>
        /// Shown after the description as highlighted text; leave it blank to omit it.
        /// </summary>
        [SerializeField]
        [Tooltip("Loss value in case of success")]
        private string successLossValue;

        [SerializeField]
        [Tooltip("Failure description")]
        private string failureLocKey;

        [SerializeField]
        [Tooltip("Loss value in case of failure")]
        private string failureLossValue;

        /// <summary>
        /// Printed as a plain number after the fatigue header.
        /// </summary>
        [SerializeField]
        private int fatigueCost;

        [Space(10)]
        [SerializeField]
        private CombatHelpIndicator[] indicators;

        [Space(10)]
        [SerializeField]
        private Text txtActionEntry;

        [SerializeField]
        private CombatTooltipColorant colorant;

        /// <summary>
        /// The text is recomposed on every enable, not only once.
        /// </summary>
        private void OnEnable()
        {
            ComposeEntry();
        }

        private void ComposeEntry()
        {
            var entryText = new StringBuilder();
            var translator = TranslationLocator.Translator;
            string successColoredHeader = actionHeaders.SuccessLocalizedHeader(translator, colorant);
            string failureColoredHeader = actionHeaders.FailureLocalizedHeader(translator, colorant);
            string fatigueColoredHeader = actionHeaders.FatigueLocalizedHeader(translator, colorant);
            string indicatorsColoredHeader = actionHeaders.IndicatorLocalizedHeader(translator, colorant);
            ComposeSuccessOrFailure(entryText, successColoredHeader,
                                          successLocKey, successLossValue,
                                          translator);

            ComposeSuccessOrFailure(entryText, failureColoredHeader,
                                          failureLocKey, failureLossValue,
                                          translator);

            // For example, a cost of 3 gives the fatigue header, a space and 3 on a line of their
            // own.
            entryText.AppendLine($"{fatigueColoredHeader} {fatigueCost.ToString()}");
            entryText.AppendLine(indicatorsColoredHeader);

            // Each indicator formats its own line with the same translator and colorant; an empty
            // array leaves only the indicators header.
            foreach (var indicator in indicators)
            {
                entryText.AppendLine(indicator.ProduceText(translator, colorant));
            }

            txtActionEntry.text = entryText.ToString();
        }

        private void ComposeSuccessOrFailure(StringBuilder entryText, string consequenceHeader, 
                                             string consequenceLocKey, string consequenceLossValue, 
                                             ILocalizer translator)
        {
            entryText.Append($"{consequenceHeader} {translator.LocalizeKey(consequenceLocKey)}");
            // A blank or whitespace loss value adds nothing. Otherwise the value follows the
            // description as a space, the highlighted value and a period; for example, a value of
            // 2 gives "header description 2." with the 2 highlighted.
            if (!string.IsNullOrWhiteSpace(consequenceLossValue))
            {
                entryText.Append(" ");
                entryText.Append(colorant.HighlightText(consequenceLossValue));
                entryText.Append(".");
            }
            // Each consequence ends its own line, whether or not a loss value was added.
            entryText.AppendLine();
        }

        private void OnValidate()
        {
            ValidationUtils.EnforceNotEmpty(successLocKey);
            ValidationUtils.EnforceNotEmpty(failureLocKey);
            ValidationUtils.EnforceNotNull(indicators);
            this.ValidateRefAsOnGameObject(ref txtActionEntry);

            this.ValidateRefAsFromGameManagement(ref colorant);
        }
    }

}
