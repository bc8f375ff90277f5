/*
 * Builds the localized tooltip for an attack on a target inside a phalanx. It combines
 * TwoChecksActionTooltipData with a VsPhalanxAttackActionHelper. The helper supplies the values
 * computed at runtime: the damage multiplier, the fatigue cost, the damage protection and the
 * anti-armor resistance. The data asset supplies the texts, the template and the missed-attack
 * loss range. Only the primary indicator line is used here. The notes get two extra placeholders
 * after the template composes them.
 */
using Vellezo.Dorvevan.Combat.Actions.Helpers;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers
{
    /// <summary>
    /// Generator of tooltips for structured actions related to Attack combat action button when
    /// attacking target involved in a phalanx formation. Supports localization.
    /// </summary>
    public class VsPhalanxAttackActionTooltipMaker : ICombatTooltipMaker
    {
        private string actionDescrLocKey;
        private TwoChecksActionTooltipData tooltipData;
        /// <summary>
        /// Supplies the phalanx-specific numbers; it is read on every ComposeText call, so the
        /// tooltip reflects its current values.
        /// </summary>
        private VsPhalanxAttackActionHelper helper; 

        public VsPhalanxAttackActionTooltipMaker(string actionDescrLocKey, VsPhalanxAttackActionHelper helper, TwoChecksActionTooltipData tooltipData)
        {
            this.actionDescrLocKey = actionDescrLocKey;
            this.tooltipData = tooltipData;
            this.helper = helper;
        }

        public string ComposeText()
        {
            ILocalizer translator = TranslationLocator.Translator;
            ActionTooltipTemplate tooltipTemplate = tooltipData.TooltipTemplate;

            // 1) SUCCESS LINE
            string successLine = translator.LocalizeKey(tooltipData.SuccessContentTemplateText);
            // The stat name is localized first and then highlighted, so the markup wraps the
            // translated word.
            string locStatName = translator.LocalizeKey(tooltipData.DamagedStatName);
            locStatName = tooltipTemplate.HighlightText(locStatName);
            successLine = translator.SetParam(successLine, "STAT", locStatName);
            // The success template has two placeholders, STAT and DAMAGEMULT. Each SetParam
            // returns a new string, so the result must be reassigned for the next replacement to
            // apply.
            string damageMultiplier = ReadableValue.ReadableGenericVal(helper.DamageMultiplier);
            damageMultiplier = tooltipTemplate.HighlightText(damageMultiplier);
            successLine = translator.SetParam(successLine, "DAMAGEMULT", damageMultiplier);

            // 2) FAILURE LINE
            string minDmgToAttacker = ReadableValue.ReadableStance(tooltipData.LossSettings.AttackerMissedLossMin, false);
            // On a miss the attacker loses stance in the range from AttackerMissedLossMin to
            // AttackerMissedLossMax, and ComposeDamageText combines it with the failure text and
            // stat.
            string maxDmgToAttacker = ReadableValue.ReadableStance(tooltipData.LossSettings.AttackerMissedLossMax, false);
            string failureLine = tooltipTemplate.ComposeDamageText(tooltipData.FailureText, tooltipData.FailureDamagedStatName, minDmgToAttacker, maxDmgToAttacker, translator);

            // 3) FATIGUE
            string fatigueValue = helper.GetFatigueCost().ToString();

            // 4) INDICATORS
            string primaryLine = tooltipTemplate.ComposeIndicatorLine(tooltipData.PrimaryIndicatorTitle, tooltipData.PrimaryIndicatorDescr, translator);

            // 5) NOTES            
            string notes = tooltipTemplate.ComposeNotes(tooltipData.Notes, translator);
            // The notes are composed first, then VALUE gets the highlighted damage protection and
            // AAR gets the highlighted anti-armor resistance; both are formatted with plain
            // ToString.
            string damageProtection = helper.DamageProtection.ToString();
            damageProtection = tooltipTemplate.HighlightText(damageProtection);
            notes = translator.SetParam(notes, "VALUE", damageProtection);
            string antiArmorResistance = helper.AntiArmorResistance.ToString();
            antiArmorResistance = tooltipTemplate.HighlightText(antiArmorResistance);
            notes = translator.SetParam(notes, "AAR", antiArmorResistance);

            // The primary indicator line alone fills the indicators slot, since this action has no
            // secondary indicator.
            return tooltipTemplate.ProduceTooltipText(successLine, failureLine, fatigueValue, primaryLine, notes);
        }

        public string ComposeTitle()
        {
            return TranslationLocator.Translator.LocalizeKey(actionDescrLocKey);
        }
    }
}
