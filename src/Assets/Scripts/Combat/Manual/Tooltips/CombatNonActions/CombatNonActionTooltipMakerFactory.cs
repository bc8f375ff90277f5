using UnityEngine;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions
{
    /// <summary>
    /// Abstract factory for creating CombatNonActionTooltipMaker instances
    /// </summary>
    public abstract class CombatNonActionTooltipMakerFactory : ScriptableObject
    {
        /// <summary>
        /// Creates a specific tooltip maker.
        /// </summary>
        public abstract ICombatTooltipMaker CreateTooltipMaker(string tooltipNameLocKey, CombatTooltipColorant tooltipColorant);
    }
}
