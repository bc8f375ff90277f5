using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions
{
	/// <summary>
	/// Panel of the combat interface showing the tooltip of an action or of a non-action element.
	/// </summary>
	public class CombatTooltipContainer : MonoBehaviour, ICombatTooltipContainer
	{
		[SerializeField][Tooltip("Text showing the tooltip title")]
		private Text txtTitle;
		[SerializeField][Tooltip("Text showing the tooltip content")]
		private Text txtContent;

		public void TurnOn(string title, string content)
		{
			txtTitle.text = title;
			txtContent.text = content;
			gameObject.SetActive(true);
		}

		public void TurnOff()
		{
			gameObject.SetActive(false);
		}
	}
}
