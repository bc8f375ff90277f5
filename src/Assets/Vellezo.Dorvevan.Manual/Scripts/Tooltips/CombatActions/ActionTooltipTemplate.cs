/*
 * Assembles a combat action tooltip from four titled sections (success, failure, fatigue and
 * indicators) plus optional notes. It also offers helpers that the makers call to build the
 * section contents. Section titles are localization keys on the asset and are localized through
 * the global translator, while the content strings arrive already localized from the callers. All
 * coloring goes through the referenced CombatTooltipColorant, so its colors set how highlights,
 * headers and indicator names look.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;
using System;
using System.Text;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions
{
	public class ActionTooltipTemplate : ScriptableObject
	{
		[Header("Content")]
		[SerializeField] [Tooltip("Success section title")]
		private string successTitle;
		[SerializeField][Tooltip("Failure section title")]
		private string failureTitle;
		[SerializeField][Tooltip("Fatigue section title")]
		private string fatigueTitle;
		[SerializeField][Tooltip("Indicators section title")]
		private string indicatorsTitle;

		[Header("Colorant")]
		[SerializeField]
		private CombatTooltipColorant colorant;

		/// <summary>
		/// Each section becomes its own line. Notes are separated by an empty line, and only when
		/// they are non-empty. Trailing newline characters are trimmed so the text never ends in a
		/// blank line; with empty notes, the indicators section is the last line.
		/// </summary>
		public string ProduceTooltipText(string successContent, string failureContent, string fatigueContent, string indicatorsContent, string notes)
		{
			var builder = new StringBuilder();
			builder.AppendLine(BuildSection(successTitle, successContent, false));
			builder.AppendLine(BuildSection(failureTitle, failureContent, false));
			builder.AppendLine(BuildSection(fatigueTitle, fatigueContent, false));
			builder.AppendLine(BuildSection(indicatorsTitle, indicatorsContent, true));
			if (!string.IsNullOrEmpty(notes))
			{
				builder.AppendLine(string.Empty);
				builder.AppendLine(notes);
			}

			return builder.ToString().TrimEnd(Environment.NewLine.ToCharArray());
		}

		/// <summary>
		/// Localizes the content template. It then fills STAT with the highlighted localized stat
		/// name and VALUE with the highlighted min–max interval built by ReadableValue.
		/// </summary>
		public string ComposeDamageText(string contentLocKey, string damagedStatLocKey, string damageMin, string damageMax, ILocalizer translator)
		{
			string content = translator.LocalizeKey(contentLocKey);
			string damagedName = translator.LocalizeKey(damagedStatLocKey);
			damagedName = HighlightText(damagedName);

			string val = ReadableValue.ValuesInterval(damageMin, damageMax);
			val = HighlightText(val);

			content = translator.SetParam(content, "STAT", damagedName);
			return translator.SetParam(content, "VALUE", val);
		}

		public string HighlightText(string text)
		{
			return colorant.HighlightText(text);
		}

		public string ComposeIndicatorLine(string indicatorTitleLocKey, string indicatorContentLocKey, ILocalizer translator)
		{
			string heading = colorant.IndicatorHeader(translator.LocalizeKey(indicatorTitleLocKey));
			return string.Join(" ", new string[] { heading, translator.LocalizeKey(indicatorContentLocKey) });
		}

		public string JoinIndicatorLines(string firstIndicator, string secondIndicator)
		{
			return string.Join(Environment.NewLine, new string[] { firstIndicator, secondIndicator });
		}

		public string ComposeNotes(string notesLocKey, ILocalizer translator)
		{
			if (!string.IsNullOrEmpty(notesLocKey))
			{
				return translator.LocalizeKey(notesLocKey);
			}
			return string.Empty;
		}

		/// <summary>
		/// Produces a section for the tooltip info.
		/// </summary>
		/// <param name="titleLocKey">Localization key for the title</param>
		/// <param name="content">The content of the section.</param>
		/// <param name="contentOnNewLine">If <c>true</c> the content will be positioned on a new line. Otherwise it will be positioned on the right of the title.</param>
		private string BuildSection(string titleLocKey, string content, bool contentOnNewLine)
		{
			string title = TranslationLocator.Translator.LocalizeKey(titleLocKey);
			title = colorant.Header(title);

			// Only the indicators section puts its content on a new line below the title. The
			// other sections put the content on the same line, after a space.
			return string.Join(contentOnNewLine ? Environment.NewLine : " ", new string[] { title, content });
		}

		private void OnValidate()
		{

		}
	}
}
