/*
 * Builds the respite action tooltip using fixed numbers rather than values from the settings. The
 * success section shows a value of 1 for the damaged stat, and the fatigue section shows 0. The
 * title is the localized action name, and the indicators section has only the primary line.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers
{
	public class RespiteActionTooltipMaker : ICombatTooltipMaker
	{
		private string actionDescrLocKey;

		private TwoChecksActionTooltipData tooltipData;

		public RespiteActionTooltipMaker(string actionDescrLocKey, TwoChecksActionTooltipData tooltipData)
		{
			this.actionDescrLocKey = actionDescrLocKey;
			this.tooltipData = tooltipData;
		}

		public string ComposeText()
		{
			ILocalizer translator = TranslationLocator.Translator;
			var template = tooltipData.TooltipTemplate;

			// The stat name and the value are both highlighted before going into the STAT and
			// VALUE parameters of the localized success text.
			string valString = ReadableValue.ReadableGenericValInteger(1f);
			var damagedStatLocKey = translator.LocalizeKey(tooltipData.DamagedStatName);
			damagedStatLocKey = template.HighlightText(damagedStatLocKey);
			valString = template.HighlightText(valString);
			var successText = translator.LocalizeKey(tooltipData.SuccessContentTemplateText);
			successText = translator.SetParam(successText, "STAT", damagedStatLocKey);
			successText = translator.SetParam(successText, "VALUE", valString);

			var failureText = translator.LocalizeKey(tooltipData.FailureText);

			// The fatigue cost is a constant 0 written through the same integer formatter, not
			// read from FatigueCostSettings.
			var fatigueText = ReadableValue.ReadableGenericValInteger(0f);

			string indicatorText = template.ComposeIndicatorLine(tooltipData.PrimaryIndicatorTitle, tooltipData.PrimaryIndicatorDescr, translator);
			string notesContentText = template.ComposeNotes(tooltipData.Notes, translator);

			return template.ProduceTooltipText(successText, failureText, fatigueText, indicatorText, notesContentText);
		}

		public string ComposeTitle()
		{
			return TranslationLocator.Translator.LocalizeKey(actionDescrLocKey);
		}
	}
}
