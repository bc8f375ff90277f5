/*
 * Builds the tooltip for a feint sub-action. The stance loss range comes from the feint settings,
 * scaled by the multiplier given at construction. The title pairs the main action name with the
 * sub-action name.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers
{
	public class FeintSubActionTooltipMaker : ICombatTooltipMaker
	{
		private string mainActionDescrLocKey;
		private string subActionDescrLocKey;
		private float lossMultiplier;

		private TwoChecksActionTooltipData tooltipData;

		public FeintSubActionTooltipMaker(string mainActionDescrLocKey, string subActionDescrLocKey, float lossMultiplier, TwoChecksActionTooltipData tooltipData)
		{
			this.mainActionDescrLocKey = mainActionDescrLocKey;
			this.subActionDescrLocKey = subActionDescrLocKey;
			this.lossMultiplier = lossMultiplier;

			this.tooltipData = tooltipData;
		}

		public string ComposeText()
		{
			ILocalizer translator = TranslationLocator.Translator;
			var template = tooltipData.TooltipTemplate;

			// Both bounds are scaled before formatting. For example, a configured range of 10 to
			// 20 with a multiplier of 0.5 gives 5 and 10, which are passed as min and max to
			// ComposeDamageText.
			string stanceLossMinString = ReadableValue.ReadableStance(tooltipData.LossSettings.FeintLossMin * lossMultiplier, false);
			string stanceLossMaxString = ReadableValue.ReadableStance(tooltipData.LossSettings.FeintLossMax * lossMultiplier, false);
			var successText = template.ComposeDamageText(tooltipData.SuccessContentTemplateText, tooltipData.DamagedStatName, stanceLossMinString, stanceLossMaxString, translator);

			// The failure text is plain localized text, with no parameters filled.
			string failureText = translator.LocalizeKey(tooltipData.FailureText);

			// The fatigue cost uses the feint entry of the fatigue settings, printed with its
			// default ToString.
			string fatigueText = tooltipData.FatigueCostSettings.Feint.ToString();

			string indicatorOne = template.ComposeIndicatorLine(tooltipData.PrimaryIndicatorTitle, tooltipData.PrimaryIndicatorDescr, translator);
			string indicatorTwo = template.ComposeIndicatorLine(tooltipData.SecondaryIndicatorTitle, tooltipData.SecondaryIndicatorDescr, translator);
			string indicatorsText = template.JoinIndicatorLines(indicatorOne, indicatorTwo);

			// The notes text receives the highlighted damaged stat in STAT, and the resisted feint
			// coefficient, shown as a highlighted percentage, in PERC.
			string notesContentText = template.ComposeNotes(tooltipData.Notes, translator);
			var actorDamagedStatLocKey = translator.LocalizeKey(tooltipData.DamagedStatName);
			actorDamagedStatLocKey = template.HighlightText(actorDamagedStatLocKey);
			notesContentText = translator.SetParam(notesContentText, "STAT", actorDamagedStatLocKey);

			string perc = ReadableValue.ReadablePercentage(tooltipData.LossSettings.FeintResistedCoeff);
			perc = template.HighlightText(perc);
			notesContentText = translator.SetParam(notesContentText, "PERC", perc);

			return template.ProduceTooltipText(successText, failureText, fatigueText, indicatorsText, notesContentText);
		}

		public string ComposeTitle()
		{
			return SubactionTitleComposer.ComposeTitle(mainActionDescrLocKey, subActionDescrLocKey);
		}
	}
}
