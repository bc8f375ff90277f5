/*
 * Holds the inspector-edited content of a combat action tooltip with two checks: a template,
 * stance loss and fatigue cost settings, success and failure texts with their stat names, and two
 * indicator title/description pairs. Each serialized field is exposed only through a read-only
 * property, so consumers can read the asset but cannot change it at runtime.
 */
using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data
{
	/// <summary>
	/// The attribute adds an entry to the editor's Create menu, so each action gets its own asset
	/// instance with its own values.
	/// </summary>
	[CreateAssetMenu(fileName = "TwoChecksSubActionTooltipData", menuName = "Dorvevan/Combat/Tooltips/Data/TwoChecks")]
	public class TwoChecksActionTooltipData : ScriptableObject
	{
		[SerializeField][Tooltip("Template for this tooltip")]
		private ActionTooltipTemplate tooltipTemplate;

		/// <summary>
		/// The settings are stored as concrete serializable types because Unity can serialize those
		/// but not interface-typed fields.
		/// </summary>
		[SerializeField][Tooltip("Stance loss configuration settings")]
		private StanceLossSettings lossSettings;
		[SerializeField][Tooltip("Fatigue cost configuration settings")]
		private FatigueCostSettings fatigueSettings;

		[SerializeField][Tooltip("Text template for Success section")]
		private string successContentTemplateText;
		[SerializeField][Tooltip("Name of the stat damaged on success")]
		private string damagedStatName;

		[SerializeField][Tooltip("Content of the secondary effect on success, if any")]
		private string secondarySuccessContentText;
		[SerializeField][Tooltip("Name of the secondary stat damaged, if any")]
		private string secondaryDamagedStatName;

		[SerializeField][Tooltip("Text for Failure section")]
		private string failureText;
		[SerializeField][Tooltip("Name of the stat damaged on success")]
		private string failureDamagedStatName;

		/// <summary>
		/// Header draws a label above the indicator strings in the inspector and has no effect at
		/// runtime.
		/// </summary>
		[Header("Indicators")]
		[SerializeField] private string primaryIndicatorTitle;
		[SerializeField] private string primaryIndicatorDescr;
		[SerializeField] private string secondaryIndicatorTitle;
		[SerializeField] private string secondaryIndicatorDescr;

		[SerializeField] private string notes;

		public ActionTooltipTemplate TooltipTemplate { get { return tooltipTemplate; } }

		public string SuccessContentTemplateText { get { return successContentTemplateText; } }
		public string DamagedStatName { get { return damagedStatName; } }
		public string SecondarySuccessContentText { get { return secondarySuccessContentText; } }
		public string SecondaryDamagedStatName { get { return secondaryDamagedStatName; } }
		public string FailureText { get { return failureText; } }
		public string FailureDamagedStatName { get { return failureDamagedStatName; } }

		/// <summary>
		/// Both settings are handed out through their interfaces, so callers depend only on those
		/// interfaces and not on the asset classes.
		/// </summary>
		public IStanceLossSettings LossSettings { get { return lossSettings; } }
		public IFatigueCostSettings FatigueCostSettings { get { return fatigueSettings; } }

		public string PrimaryIndicatorTitle { get { return primaryIndicatorTitle; } }
		public string PrimaryIndicatorDescr { get { return primaryIndicatorDescr; } }
		public string SecondaryIndicatorTitle { get { return secondaryIndicatorTitle; } }
		public string SecondaryIndicatorDescr { get { return secondaryIndicatorDescr; } }

		public string Notes { get { return notes; } }

		private void OnValidate()
		{
		}
	}
}
