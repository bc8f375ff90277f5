/*
 * Each method passes its text, together with one of the three serialized colors, to
 * UIHelper.RichTextEncloseColorTag. As a result, highlighted values, section headers and indicator
 * names each get their own color.
 */
using Vellezo.Dorvevan.Utils;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions
{
	public class CombatTooltipColorant : ScriptableObject
	{
		[SerializeField][Tooltip("Color used to highlight")]
		private Color highlight;
		[SerializeField][Tooltip("Color used for headers")]
		private Color header;
		[SerializeField][Tooltip("Color used for indicator names")]
		private Color indicatorHeader;

		public string HighlightText(string text)
		{
			return UIHelper.RichTextEncloseColorTag(text, highlight);
		}

		public string Header(string headerText)
		{
			return UIHelper.RichTextEncloseColorTag(headerText, header);
		}

		public string IndicatorHeader(string indicatorName)
		{
			return UIHelper.RichTextEncloseColorTag(indicatorName, indicatorHeader);
		}
	}
}
