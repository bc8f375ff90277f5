/*
 * Builds the tooltip for the recover action. The success section names the highlighted damaged
 * stat through STAT, the failure section is plain localized text, and the fatigue section shows
 * the Recover cost. The indicators section holds only the primary indicator line, and the title is
 * just the localized action name.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers
{
	public class RecoverActionTooltipMaker : ICombatTooltipMaker
	{
		private string actionDescrLocKey;

		private TwoChecksActionTooltipData tooltipData;

		public RecoverActionTooltipMaker(string actionDescrLocKey, TwoChecksActionTooltipData tooltipData)
		{
			this.actionDescrLocKey = actionDescrLocKey;
			this.tooltipData = tooltipData;
		}

		public string ComposeText()
		{
			ILocalizer translator = TranslationLocator.Translator;
			var template = tooltipData.TooltipTemplate;

			var damagedStatLocKey = translator.LocalizeKey(tooltipData.DamagedStatName);
			damagedStatLocKey = template.HighlightText(damagedStatLocKey);
			var successText = translator.LocalizeKey(tooltipData.SuccessContentTemplateText);
			successText = translator.SetParam(successText, "STAT", damagedStatLocKey);

			var failureText = translator.LocalizeKey(tooltipData.FailureText);

			var fatigueText = tooltipData.FatigueCostSettings.Recover.ToString();

			// Only one indicator line is built, so JoinIndicatorLines is not called and the
			// secondary indicator fields are not read.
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
