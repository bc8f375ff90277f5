/*
 * Builds the localized tooltip for a feint or decoy against a target inside a phalanx. The feint
 * loss range in the loss settings is scaled by the lossMultiplier given at construction before it
 * is formatted. The failure line is plain localized text with no parameters. The notes repeat the
 * defender's stat name and show the share of the feint that is resisted.
 */
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers
{
    /// <summary>
    /// Generator of tooltips for structured actions related to Feint/Decoy combat action button when
    /// attacking target involved in a phalanx formation. Supports localization.
    /// </summary>
    public class VsPhalanxDecoyActionTooltipMaker : ICombatTooltipMaker
    {
        private string actionDescrLocKey;
        /// <summary>
        /// Scales both ends of the feint loss range. For example, FeintLossMin 10 with a multiplier
        /// of 0.5 gives 5 before formatting.
        /// </summary>
        private float lossMultiplier;
        private TwoChecksActionTooltipData tooltipData; 

        public VsPhalanxDecoyActionTooltipMaker(string actionDescrLocKey, float lossMultiplier, TwoChecksActionTooltipData tooltipData)
        {
            this.actionDescrLocKey = actionDescrLocKey;
            this.lossMultiplier = lossMultiplier;
            this.tooltipData = tooltipData;
        }

        public string ComposeText()
        {
            ILocalizer translator = TranslationLocator.Translator;
            ActionTooltipTemplate tooltipTemplate = tooltipData.TooltipTemplate;

            // 1) SUCCESS LINE
            string minDmg = ReadableValue.ReadableStance(tooltipData.LossSettings.FeintLossMin * lossMultiplier, false);
            // Success means the defender loses stance in the scaled range, and ComposeDamageText
            // combines it with the success template and DamagedStatName.
            string maxDmg = ReadableValue.ReadableStance(tooltipData.LossSettings.FeintLossMax * lossMultiplier, false);
            string successLine = tooltipTemplate.ComposeDamageText(tooltipData.SuccessContentTemplateText, tooltipData.DamagedStatName, minDmg, maxDmg, translator);

            // 2) FAILURE LINE
            string failureLine = translator.LocalizeKey(tooltipData.FailureText);

            // 3) FATIGUE
            string fatigueValue = tooltipData.FatigueCostSettings.Feint.ToString();

            // 4) INDICATORS
            string primaryLine = tooltipTemplate.ComposeIndicatorLine(tooltipData.PrimaryIndicatorTitle, tooltipData.PrimaryIndicatorDescr, translator);
            string secondaryLine = tooltipTemplate.ComposeIndicatorLine(tooltipData.SecondaryIndicatorTitle, tooltipData.SecondaryIndicatorDescr, translator);
            // The two indicator lines are merged so they fill the single indicators slot.
            string indicatorsLine = tooltipTemplate.JoinIndicatorLines(primaryLine, secondaryLine);

            // 5) NOTES            
            string notes = tooltipTemplate.ComposeNotes(tooltipData.Notes, translator);
            // DamagedStatName is localized and highlighted again for the STAT placeholder of the
            // notes. The success line used it only inside ComposeDamageText.
            string defenderStat = translator.LocalizeKey(tooltipData.DamagedStatName);
            defenderStat = tooltipTemplate.HighlightText(defenderStat);
            notes = translator.SetParam(notes, "STAT", defenderStat);
            // PERC shows FeintResistedCoeff as a percentage through ReadablePercentage.
            string coefficient = ReadableValue.ReadablePercentage(tooltipData.LossSettings.FeintResistedCoeff);
            coefficient = tooltipTemplate.HighlightText(coefficient);
            notes = translator.SetParam(notes, "PERC", coefficient);

            // The arguments are positional strings in the order success, failure, fatigue,
            // indicators and notes.
            return tooltipTemplate.ProduceTooltipText(successLine, failureLine, fatigueValue, indicatorsLine, notes);
        }

        public string ComposeTitle()
        {
            return TranslationLocator.Translator.LocalizeKey(actionDescrLocKey);
        }
    }
}
