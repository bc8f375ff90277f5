/*
 * Composes the tooltip for the enclosed-space reach. ComposeText localizes the content key from
 * EnclosedTooltipData. It then fills the REACH placeholder with EnclosedSpaceMaxReach from the
 * spatial settings, formatted as an integer and highlighted by the colorant. The title is the
 * localized name key.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions.Makers
{
    /// <summary>
    /// Maker of tooltips for status information about the enclosed space reach.
    /// </summary>
    public class EnclosedTooltipMaker : ICombatTooltipMaker
    {
        private string tooltipNameLocKey;
        private EnclosedTooltipData tooltipData;
        /// <summary>
        /// Used only to highlight the reach value.
        /// </summary>
        private CombatTooltipColorant colorant;

        public EnclosedTooltipMaker(string tooltipNameLocKey, EnclosedTooltipData tooltipData, CombatTooltipColorant colorant)
        {
            this.tooltipNameLocKey = tooltipNameLocKey;
            this.tooltipData = tooltipData;
            this.colorant = colorant;
        }

        public string ComposeText()
        {
            ILocalizer translator = TranslationLocator.Translator;
            string content = translator.LocalizeKey(tooltipData.Content);
            // The reach is read on each call, so the text follows the current spatial settings.
            string reach = ReadableValue.ReadableGenericValInteger(tooltipData.SpatialSettings.EnclosedSpaceMaxReach);
            reach = colorant.HighlightText(reach);
            // SetParam returns the content with the placeholder replaced.
            return translator.SetParam(content, "REACH", reach);
        }

        public string ComposeTitle()
        {
            return TranslationLocator.Translator.LocalizeKey(tooltipNameLocKey);
        }
    }
}
