/*
 * Builds a tooltip whose title and body are each a single localized key, with no template, colors
 * or parameters. The body comes straight from SimpleTooltipData.Content.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers
{
	public class SimpleTooltipMaker : ICombatTooltipMaker
	{
		private string titleLocKey;

		private SimpleTooltipData tooltipData;

		public SimpleTooltipMaker(string titleLocKey, SimpleTooltipData tooltipData)
		{
			this.titleLocKey = titleLocKey;
			this.tooltipData = tooltipData;
		}

		#region ICombatTooltipMaker Members

		public string ComposeText()
		{
			return TranslationLocator.Translator.LocalizeKey(tooltipData.Content);
		}

		public string ComposeTitle()
		{
			return TranslationLocator.Translator.LocalizeKey(titleLocKey);
		}

		#endregion
	}
}
