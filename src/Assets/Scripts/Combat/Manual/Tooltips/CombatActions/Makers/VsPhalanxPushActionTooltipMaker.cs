/*
 * Builds the localized tooltip for a knockdown or push against a target inside a phalanx. Two
 * multipliers given at construction scale separate loss ranges. victimLossMultiplier scales what
 * the defender loses on success, and attackerLossMultiplier scales what the attacker loses on a
 * miss. Fatigue comes from the Knockdown cost. The notes carry the defender's stat name and two
 * resist coefficients, one for the defender and one for the attacker.
 */
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers
{
    /// <summary>
    /// Generator of tooltips for structured actions related to Knockdown/Push combat action button when
    /// attacking target involved in a phalanx formation. Supports localization.
    /// </summary>
    public class VsPhalanxPushActionTooltipMaker : ICombatTooltipMaker
    {
        private string actionDescrLocKey;
        /// <summary>
        /// Applied only to the KnockdownLoss range, which is the success outcome for the defender.
        /// </summary>
        private float victimLossMultiplier;
        /// <summary>
        /// Applied only to the KnockdownMissedLoss range, which is the failure outcome for the
        /// attacker.
        /// </summary>
        private float attackerLossMultiplier;
        private TwoChecksActionTooltipData tooltipData; 

        public VsPhalanxPushActionTooltipMaker(string actionDescrLocKey, float victimLossMultiplier, float attackerLossMultiplier, TwoChecksActionTooltipData tooltipData)
        {
            this.actionDescrLocKey = actionDescrLocKey;
            this.victimLossMultiplier = victimLossMultiplier;
            this.attackerLossMultiplier = attackerLossMultiplier;
            this.tooltipData = tooltipData;
        }

        public string ComposeText()
        {
            ILocalizer translator = TranslationLocator.Translator;
            ActionTooltipTemplate tooltipTemplate = tooltipData.TooltipTemplate;
            
            // 1) SUCCESS LINE
            string minDmg = ReadableValue.ReadableStance(tooltipData.LossSettings.KnockdownLossMin * victimLossMultiplier, false);
            // Scaled before formatting. For example, KnockdownLossMax 20 with victimLossMultiplier
            // 1.5 gives 30.
            string maxDmg = ReadableValue.ReadableStance(tooltipData.LossSettings.KnockdownLossMax * victimLossMultiplier, false);
            string successLine = tooltipTemplate.ComposeDamageText(tooltipData.SuccessContentTemplateText, tooltipData.DamagedStatName, minDmg, maxDmg, translator);

            // 2) FAILURE LINE
            string minDmgAttack = ReadableValue.ReadableStance(tooltipData.LossSettings.KnockdownMissedLossMin * attackerLossMultiplier, false);
            // The attacker's loss on a miss uses its own multiplier, so the two ranges can be
            // tuned independently.
            string maxDmgAttack = ReadableValue.ReadableStance(tooltipData.LossSettings.KnockdownMissedLossMax * attackerLossMultiplier, false);
            string failureLine = tooltipTemplate.ComposeDamageText(tooltipData.FailureText, tooltipData.FailureDamagedStatName, minDmgAttack, maxDmgAttack, translator);

            // 3) FATIGUE
            string fatigueValue = tooltipData.FatigueCostSettings.Knockdown.ToString();

            // 4) INDICATORS
            string primaryLine = tooltipTemplate.ComposeIndicatorLine(tooltipData.PrimaryIndicatorTitle, tooltipData.PrimaryIndicatorDescr, translator);
            string secondaryLine = tooltipTemplate.ComposeIndicatorLine(tooltipData.SecondaryIndicatorTitle, tooltipData.SecondaryIndicatorDescr, translator);
            // The two indicator lines are merged into the single indicators slot.
            string indicatorsLine = tooltipTemplate.JoinIndicatorLines(primaryLine, secondaryLine);

            // 5) NOTES            
            string notes = tooltipTemplate.ComposeNotes(tooltipData.Notes, translator);
            // The notes get STAT, the defender's highlighted stat name, then PERC for the
            // defender's resist coefficient and PERC2 for the attacker's, each shown as a
            // percentage.
            string defenderStat = translator.LocalizeKey(tooltipData.DamagedStatName);
            defenderStat = tooltipTemplate.HighlightText(defenderStat);
            notes = translator.SetParam(notes, "STAT", defenderStat);
            string defCoeff = ReadableValue.ReadablePercentage(tooltipData.LossSettings.KnockdownResistedDefenderCoeff);
            defCoeff = tooltipTemplate.HighlightText(defCoeff);
            notes = translator.SetParam(notes, "PERC", defCoeff);
            string atkCoeff = ReadableValue.ReadablePercentage(tooltipData.LossSettings.KnockdownResistedAttackerCoeff);
            atkCoeff = tooltipTemplate.HighlightText(atkCoeff);
            notes = translator.SetParam(notes, "PERC2", atkCoeff);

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
