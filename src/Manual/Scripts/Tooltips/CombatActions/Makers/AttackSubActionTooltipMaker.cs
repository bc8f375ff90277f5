/*
 * Builds the tooltip for attacking a particular body part, using the part's damage multipliers and
 * the shared two-check tooltip data. ComposeText localizes each text from the data, fills its
 * parameters with highlighted names and numbers, and hands the five contents to the template.
 * ComposeTitle pairs the main action name with the localized body part name. Nothing is cached, so
 * each call reflects the current translator and settings.
 */
using Vellezo.Dorvevan.Characters.Anatomy;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using Vellezo.Dorvevan.Utils;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers
{
	public class AttackSubActionTooltipMaker : ICombatTooltipMaker
	{
		private string mainActionDescrLocKey;
		private BodyPartType bpTarget;

		private TwoChecksActionTooltipData tooltipData;

		public AttackSubActionTooltipMaker(string mainActionDescrLocKey, BodyPartType bpTarget, TwoChecksActionTooltipData tooltipData)
		{
			this.mainActionDescrLocKey = mainActionDescrLocKey;
			this.bpTarget = bpTarget;
			this.tooltipData = tooltipData;
		}

		#region ICombatTooltipMaker Members

		public string ComposeText()
		{
			ILocalizer translator = TranslationLocator.Translator;
			var template = tooltipData.TooltipTemplate;
			// The success text receives the highlighted damaged stat in STAT and the body part's
			// damage multiplier in DAMAGEMULT.
			string successContent = translator.LocalizeKey(tooltipData.SuccessContentTemplateText);
			string actorDamagedStatLocKey = translator.LocalizeKey(tooltipData.DamagedStatName);
			actorDamagedStatLocKey = template.HighlightText(actorDamagedStatLocKey);
			successContent = translator.SetParam(successContent, "STAT", actorDamagedStatLocKey);

			string statDamagedValString = ReadableValue.ReadableGenericVal(bpTarget.DamageMultiplier);
			statDamagedValString = template.HighlightText(statDamagedValString);
			successContent = translator.SetParam(successContent, "DAMAGEMULT", statDamagedValString);

			// For parts with fatigue damage, a second sentence is appended after a space. It
			// reuses the already highlighted stat name for STAT and adds the secondary stat and
			// the fatigue multiplier, shown as a percentage.
			if (bpTarget.HasFatigueDamage)
			{
				string additionalContent = translator.LocalizeKey(tooltipData.SecondarySuccessContentText);
				additionalContent = translator.SetParam(additionalContent, "STAT", actorDamagedStatLocKey);

				var secondaryStatDamagedLocKey = translator.LocalizeKey(tooltipData.SecondaryDamagedStatName);
				secondaryStatDamagedLocKey = template.HighlightText(secondaryStatDamagedLocKey);
				additionalContent = translator.SetParam(additionalContent, "SECONDARYSTAT", secondaryStatDamagedLocKey);

				var secondaryStatDamagedValString = ReadableValue.ReadablePercentage(bpTarget.FatigueDamageMultiplier);
				secondaryStatDamagedValString = template.HighlightText(secondaryStatDamagedValString);
				additionalContent = translator.SetParam(additionalContent, "FATIGUEMULT", secondaryStatDamagedValString);

				successContent += " " + additionalContent;
			}

			// The failure section shows the stance the attacker loses on a miss, as an interval
			// from the configured minimum to the configured maximum.
			string stanceLossMinString = ReadableValue.ReadableStance(tooltipData.LossSettings.AttackerMissedLossMin, false);
			string stanceLossMaxString = ReadableValue.ReadableStance(tooltipData.LossSettings.AttackerMissedLossMax, false);
			var failureText = template.ComposeDamageText(tooltipData.FailureText, tooltipData.FailureDamagedStatName, stanceLossMinString, stanceLossMaxString, translator);

			// The fatigue cost is shown with its default ToString formatting, not through
			// ReadableValue.
			string fatigueText = tooltipData.FatigueCostSettings.Attack.ToString();

			// Two indicator lines are built, each a colored title followed by its description, and
			// then joined with a newline.
			string indicatorOne = template.ComposeIndicatorLine(tooltipData.PrimaryIndicatorTitle, tooltipData.PrimaryIndicatorDescr, translator);
			string indicatorTwo = template.ComposeIndicatorLine(tooltipData.SecondaryIndicatorTitle, tooltipData.SecondaryIndicatorDescr, translator);
			string indicatorsText = template.JoinIndicatorLines(indicatorOne, indicatorTwo);

			string notesContentText = template.ComposeNotes(tooltipData.Notes, translator);

			return template.ProduceTooltipText(successContent, failureText, fatigueText, indicatorsText, notesContentText);
		}

		public string ComposeTitle()
		{
			return SubactionTitleComposer.ComposeTitle(mainActionDescrLocKey, bpTarget.GetLocalizedBodyPartName(TranslationLocator.Translator));
		}

		#endregion
	}
}
