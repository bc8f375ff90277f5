/*
 * Asset holding one localization key, which SimpleTooltipMaker localizes as the whole tooltip
 * body.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data
{
	[CreateAssetMenu(fileName = "SimpleTooltipData", menuName = "Dorvevan/Combat/Tooltips/Data/Simple")]
	public class SimpleTooltipData : ScriptableObject
	{
		[SerializeField][Tooltip("Tooltip content localization key")]
		private string content;

		public string Content { get { return content; } }

		private void OnValidate()
		{
		}
	}
}
