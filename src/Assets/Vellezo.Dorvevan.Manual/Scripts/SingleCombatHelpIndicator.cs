/*
 * Builds the combat help text for an indicator with a single component. The inherited helpers
 * produce a header and the text for firstComponentLocKey, using the given translator and colorant,
 * and ProduceFullText joins them.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual
{
	[CreateAssetMenu(fileName = "SingleCombatHelpIndicator", menuName = "Dorvevan/Combat/Help/IndicatorSingle")]
	public class SingleCombatHelpIndicator : CombatHelpIndicator
	{
		public override string ProduceText(ILocalizer translator, CombatTooltipColorant colorant)
		{
			string header = ProduceHeaderText(translator, colorant);
			string component = ProduceComponentText(firstComponentLocKey, translator, colorant);

			return ProduceFullText(header, component);
		}

		protected override void OnValidate()
		{
			base.OnValidate();
		}
	}
}
