/*
 * A ScriptableObject factory, creatable from the asset menu, that builds SimpleTooltipMaker
 * instances from its SimpleTooltipData and the given name key.
 */
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Data;
using UnityEngine;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions.Makers;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions
{
    /// <summary>
    /// Factory for creating SimpleTooltipMaker instances.
    /// </summary>
    [CreateAssetMenu(
        fileName = "SimpleTooltipMakerFactory",
        menuName = "Dorvevan/Combat/Tooltips/TooltipMakerFactories/Simple"
    )]
    public class SimpleTooltipMakerFactory : CombatNonActionTooltipMakerFactory
    {
        [SerializeField]
        private SimpleTooltipData tooltipData;
        
        /// <summary>
        /// tooltipColorant is not passed on; SimpleTooltipMaker receives only the key and the data.
        /// </summary>
        public override ICombatTooltipMaker CreateTooltipMaker(string tooltipNameLocKey, CombatTooltipColorant tooltipColorant)
        {
            return new SimpleTooltipMaker(tooltipNameLocKey, tooltipData);
        }

        private void Validate()
        {
        }
    }
}
