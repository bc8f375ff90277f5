/*
 * A ScriptableObject factory that creates StatsTooltipMaker instances sharing one StatsTooltipData
 * asset, together with the caller's name key and colorant.
 */
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions.Data;
using Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions.Makers;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions
{
    /// <summary>
    /// Factory for creating StatsTooltipMaker instances.
    /// </summary>
    public class StatsTooltipMakerFactory : CombatNonActionTooltipMakerFactory
    {
        [SerializeField]
        private StatsTooltipData tooltipData;

        /// <summary>
        /// Returns a new maker on each call, and the colorant is forwarded for the stat headers.
        /// </summary>
        public override ICombatTooltipMaker CreateTooltipMaker(string tooltipNameLocKey, CombatTooltipColorant tooltipColorant)
        {
            return new StatsTooltipMaker(tooltipNameLocKey, tooltipData, tooltipColorant);
        }

        private void Validate()
        {
        }
    }
}
