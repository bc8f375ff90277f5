/*
 * Builds the localized title and body of the throw action tooltip from a
 * TwoChecksActionTooltipData asset. ComposeText makes five strings in turn (a success line, a
 * failure line, the attack fatigue cost, the joined indicator lines and the notes) and passes them
 * to the asset's ActionTooltipTemplate, which lays out the final text. The translator is fetched
 * from TranslationLocator on every call rather than stored.
 */
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers
{
    /// <summary>
    /// Generator of tooltips for structured actions related to Throw combat action button.
    /// </summary>
    public class ThrowActionTooltipMaker : ICombatTooltipMaker
    {
        /// <summary>
        /// Localization key of the tooltip title.
        /// </summary>
        private string actionDescrLocKey;
        /// <summary>
        /// Holds the template, texts and settings used for every part of the body.
        /// </summary>
        private TwoChecksActionTooltipData tooltipData;

        public ThrowActionTooltipMaker(string actionDescrLocKey, TwoChecksActionTooltipData tooltipData)
        {
            this.actionDescrLocKey = actionDescrLocKey;
            this.tooltipData = tooltipData;
        }

        public string ComposeText()
        {
            ILocalizer translator = TranslationLocator.Translator;
            ActionTooltipTemplate tooltipTemplate = tooltipData.TooltipTemplate;

            // 1) SUCCESS LINE
            string successLine = translator.LocalizeKey(tooltipData.SuccessContentTemplateText);
            string locStatName = translator.LocalizeKey(tooltipData.DamagedStatName);
            // The stat name is localized before it is highlighted, so the markup wraps the
            // translated word and not the key.
            locStatName = tooltipTemplate.HighlightText(locStatName);
            // Fills the STAT placeholder of the localized success template.
            successLine = translator.SetParam(successLine, "STAT", locStatName);

            // 2) FAILURE LINE
            string minDmgToAttacker = ReadableValue.ReadableStance(tooltipData.LossSettings.UnpreparedAfterThrowMin, false);
            // The failure line shows the stance the attacker loses, the range from
            // UnpreparedAfterThrowMin to UnpreparedAfterThrowMax, and ComposeDamageText combines
            // it with the failure text and stat.
            string maxDmgToAttacker = ReadableValue.ReadableStance(tooltipData.LossSettings.UnpreparedAfterThrowMax, false);
            string failureLine = tooltipTemplate.ComposeDamageText(tooltipData.FailureText, tooltipData.FailureDamagedStatName, minDmgToAttacker, maxDmgToAttacker, translator);

            // 3) FATIGUE
            string fatigueValue = tooltipData.FatigueCostSettings.Attack.ToString();

            // 4) INDICATORS
            string primaryLine = tooltipTemplate.ComposeIndicatorLine(tooltipData.PrimaryIndicatorTitle, tooltipData.PrimaryIndicatorDescr, translator);
            string secondaryLine = tooltipTemplate.ComposeIndicatorLine(tooltipData.SecondaryIndicatorTitle, tooltipData.SecondaryIndicatorDescr, translator);
            // The two indicator lines are merged so they fill the single indicators slot of the
            // layout.
            string indicatorsLine = tooltipTemplate.JoinIndicatorLines(primaryLine, secondaryLine);

            // 5) NOTES            
            string notesLine = tooltipTemplate.ComposeNotes(tooltipData.Notes, translator);
            
            // All five arguments are strings passed by position, so the compiler cannot catch a
            // swapped order; each must stay in the slot the template expects.
            return tooltipTemplate.ProduceTooltipText(successLine, failureLine, fatigueValue, indicatorsLine, notesLine);
        }
        
        public string ComposeTitle()
        {
            return TranslationLocator.Translator.LocalizeKey(actionDescrLocKey);
        }
    }
}
