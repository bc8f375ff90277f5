/*
 * Composes the combat stats tooltip from StatsTooltipData. ComposeText appends one entry per stat
 * in the order health, stance, fatigue. Each entry is a new line, the localized stat name
 * formatted by the colorant's Header, a space and the localized description. Surrounding newline
 * characters are trimmed at the end.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions.Data;
using System;
using System.Text;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions.Makers
{
    /// <summary>
    /// Maker of tooltips for status information related to combat stats.
    /// </summary>
    public class StatsTooltipMaker : ICombatTooltipMaker
    {
        private string tooltipNameLocKey;
        private StatsTooltipData tooltipData;
        /// <summary>
        /// Formats each stat name through Header.
        /// </summary>
        private CombatTooltipColorant colorant;

        public StatsTooltipMaker(string tooltipNameLocKey, StatsTooltipData tooltipData, CombatTooltipColorant colorant)
        {
            this.tooltipNameLocKey = tooltipNameLocKey;
            this.tooltipData = tooltipData;
            this.colorant = colorant;
        }

        public string ComposeText()
        {
            ILocalizer translator = TranslationLocator.Translator;
            StringBuilder sb = new StringBuilder();
            ComposeStat(sb, tooltipData.HealthName, tooltipData.HealthDescription, translator);
            ComposeStat(sb, tooltipData.StanceName, tooltipData.StanceDescription, translator);
            ComposeStat(sb, tooltipData.FatigueName, tooltipData.FatigueDescription, translator);
            // Every entry starts with a newline, so the raw text begins with one. Trim removes
            // newline characters at both ends. For example "\nHealth ...\nStance ...\nFatigue ..."
            // becomes "Health ...\nStance ...\nFatigue ...".
            return sb.ToString().Trim(Environment.NewLine.ToCharArray());
        }

        public string ComposeTitle()
        {
            return TranslationLocator.Translator.LocalizeKey(tooltipNameLocKey);
        }

        /// <summary>
        /// Appends one stat entry to sb; the newline comes first, so entries are separated without
        /// a trailing break.
        /// </summary>
        private void ComposeStat(StringBuilder sb, string statName, string statDescription, ILocalizer translator)
        {
            sb.Append(Environment.NewLine);
            sb.Append(colorant.Header(translator.LocalizeKey(statName)));
            sb.Append(" ");
            sb.Append(translator.LocalizeKey(statDescription));
        }
    }
}
