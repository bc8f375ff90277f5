/*
 * Builds the tooltip for a knockdown sub-action from the shared two-check data. The success
 * section shows the stance loss range from the knockdown settings, scaled by the multiplier given
 * at construction. The failure section shows the unscaled range lost on a missed knockdown, and
 * the notes carry two percentages. The title pairs the main action name with the sub-action name.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers
{
	public class KnockdownSubActionTooltipMaker : ICombatTooltipMaker
	{
		private string mainActionDescrLocKey;
		private string subActionDescrLocKey;
		private float lossMultiplier;

		private TwoChecksActionTooltipData tooltipData;

		public KnockdownSubActionTooltipMaker(string mainActionDescrLocKey, string subActionDescrLocKey, float lossMultiplier, TwoChecksActionTooltipData tooltipData)
		{
			this.mainActionDescrLocKey = mainActionDescrLocKey;
			this.subActionDescrLocKey = subActionDescrLocKey;
			this.lossMultiplier = lossMultiplier;
			this.tooltipData = tooltipData;
		}

		#region ICombatTooltipMaker Members

		public string ComposeText()
		{
			ILocalizer translator = TranslationLocator.Translator;
			var template = tooltipData.TooltipTemplate;

			// Only the success range is scaled. With a multiplier of 2 and a configured range of 5
			// to 8, the values formatted are 10 and 16, while the missed range below is used as
			// configured.
			string stanceLossMinString = ReadableValue.ReadableStance(tooltipData.LossSettings.KnockdownLossMin * lossMultiplier, false);
			string stanceLossMaxString = ReadableValue.ReadableStance(tooltipData.LossSettings.KnockdownLossMax * lossMultiplier, false);
			var successText = template.ComposeDamageText(tooltipData.SuccessContentTemplateText, tooltipData.DamagedStatName, stanceLossMinString, stanceLossMaxString, translator);

			// The failure section names its stat through FailureDamagedStatName, which can differ
			// from the stat named in the success section.
			string stanceLossMinString2 = ReadableValue.ReadableStance(tooltipData.LossSettings.KnockdownMissedLossMin, false);
			string stanceLossMaxString2 = ReadableValue.ReadableStance(tooltipData.LossSettings.KnockdownMissedLossMax, false);
			var failureText = template.ComposeDamageText(tooltipData.FailureText, tooltipData.FailureDamagedStatName, stanceLossMinString2, stanceLossMaxString2, translator);

			string fatigueText = tooltipData.FatigueCostSettings.Knockdown.ToString();

			string indicatorOne = template.ComposeIndicatorLine(tooltipData.PrimaryIndicatorTitle, tooltipData.PrimaryIndicatorDescr, translator);
			string indicatorTwo = template.ComposeIndicatorLine(tooltipData.SecondaryIndicatorTitle, tooltipData.SecondaryIndicatorDescr, translator);
			string indicatorsText = template.JoinIndicatorLines(indicatorOne, indicatorTwo);

			// The notes take three parameters. STAT gets the highlighted damaged stat, PERC gets
			// KnockdownResistedDefenderCoeff and PERC2 gets KnockdownResistedAttackerCoeff, both
			// as highlighted percentages.
			string notesContentText = template.ComposeNotes(tooltipData.Notes, translator);
			var actorDamagedStatLocKey = translator.LocalizeKey(tooltipData.DamagedStatName);
			actorDamagedStatLocKey = template.HighlightText(actorDamagedStatLocKey);
			notesContentText = translator.SetParam(notesContentText, "STAT", actorDamagedStatLocKey);

			string perc = ReadableValue.ReadablePercentage(tooltipData.LossSettings.KnockdownResistedDefenderCoeff);
			perc = template.HighlightText(perc);
			notesContentText = translator.SetParam(notesContentText, "PERC", perc);

			string perc2 = ReadableValue.ReadablePercentage(tooltipData.LossSettings.KnockdownResistedAttackerCoeff);
			perc2 = template.HighlightText(perc2);
			notesContentText = translator.SetParam(notesContentText, "PERC2", perc2);

			return template.ProduceTooltipText(successText, failureText, fatigueText, indicatorsText, notesContentText);
		}

		public string ComposeTitle()
		{
			return SubactionTitleComposer.ComposeTitle(mainActionDescrLocKey, subActionDescrLocKey);
		}

		#endregion
	}
}
