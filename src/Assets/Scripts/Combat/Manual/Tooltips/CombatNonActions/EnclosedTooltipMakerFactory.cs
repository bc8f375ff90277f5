/*
 * A ScriptableObject factory that creates EnclosedTooltipMaker instances sharing one
 * EnclosedTooltipData asset, together with the caller's name key and colorant.
 */
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions.Data;
using Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions.Makers;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions
{
    /// <summary>
    /// Factory for creating EnclosedTooltipMaker instances.
    /// </summary>
    public class EnclosedTooltipMakerFactory : CombatNonActionTooltipMakerFactory
    {
        [SerializeField]
        private EnclosedTooltipData tooltipData;

        /// <summary>
        /// Returns a new maker on each call, while all makers reference the same data asset.
        /// </summary>
        public override ICombatTooltipMaker CreateTooltipMaker(string tooltipNameLocKey, CombatTooltipColorant tooltipColorant)
        {
            return new EnclosedTooltipMaker(tooltipNameLocKey, tooltipData, tooltipColorant);
        }
    }
}
