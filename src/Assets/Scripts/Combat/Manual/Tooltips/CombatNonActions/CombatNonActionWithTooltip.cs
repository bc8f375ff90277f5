/*
 * Gives a non-clickable status element in the combat UI a tooltip. In Awake it asks the trigger
 * factory for a trigger on this GameObject, asks the maker factory for a maker built from the name
 * key and colorant, and links both to the container through a CombatTooltipOpener. Every piece
 * comes from assets or objects assigned in the inspector.
 */
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions
{
    /// <summary>
    /// Non-action (i.e. status information, not clickable) shown in the combat interface with
    /// the help of a tooltip.
    /// </summary>
    public class CombatNonActionWithTooltip : MonoBehaviour
    {
        /// <summary>
        /// Localization key, passed to the maker factory as tooltipNameLocKey.
        /// </summary>
        [SerializeField]
        private string tooltipName;

        [SerializeField]
        [Tooltip("Factory used to create the tooltip maker")]
        private CombatNonActionTooltipMakerFactory tooltipMakerFactory;

        [SerializeField]
        [Tooltip("Factory used to create the tooltip trigger")]
        private TooltipTriggerFactory tooltipTriggerFactory;

        [SerializeField]
        [Tooltip("Tooltip display on the UI")]
        private CombatTooltipContainer tooltipContainer;

        /// <summary>
        /// Passed to the maker factory; some factories ignore it.
        /// </summary>
        [SerializeField]
        private CombatTooltipColorant tooltipColorant;

        /// <summary>
        /// Created in Awake and kept for the component's lifetime.
        /// </summary>
        private CombatTooltipOpener tooltipOpener;


        // ---- LIFECYCLE ----

        private void Awake()
        {
            // This GameObject is passed in so the trigger works on the element that holds this
            // component.
            ITooltipTrigger tooltipTrigger = tooltipTriggerFactory.AddTooltipTrigger(gameObject);
            // The opener is created before SetTrigger, so it already exists when the trigger is
            // attached.
            tooltipOpener = new CombatTooltipOpener(tooltipContainer, MakeTooltipMaker());
            tooltipOpener.SetTrigger(tooltipTrigger);
        }


        // ---- INTERNAL ----

        private ICombatTooltipMaker MakeTooltipMaker()
        {
            return tooltipMakerFactory.CreateTooltipMaker(tooltipName, tooltipColorant);
        }


        // ---- HELPERS ----

        void OnValidate()
        {
        }
    }
}
