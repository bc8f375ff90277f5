/*
 * Links one interface element to the shared tooltip output of its TooltipGeneratorGroup. Awake
 * keeps either the hover trigger or the press trigger, depending on TooltipModeChooser, subscribes
 * to its events and destroys the other trigger component. When the trigger fires, the localized
 * message is published. When it expires, the output is cleared back to its main text.
 */
using System;
using UnityEngine;
using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Generator of tooltips for combat interface elements.
    /// </summary>
    public class TooltipGenerator : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("The group this generator belongs to")]
        private TooltipGeneratorGroup tooltipGeneratorGroup;

        /// <summary>
        /// Localization key of the message shown for this element.
        /// </summary>
        [SerializeField]
        private string tooltipMessage;

        [SerializeField]
        [Tooltip("Signals when a tooltip must be shown or hidden on non-touch devices")]
        private HoverTooltipTrigger hoverTrigger;

        [SerializeField]
        [Tooltip("Signals when a tooltip must be shown or hidden on touch devices")]
        private PressTooltipTrigger pressTrigger;


        private ITooltipOutput tooltipOutput;


        // ---- LIFECYCLE ----

        private void Awake()
        {
            // The output comes from the group, so all generators in a group write to the same
            // display.
            tooltipOutput = tooltipGeneratorGroup.TooltipOutput;

            // Only one trigger is kept, so the same element never raises tooltip events from both
            // hover and press.
            if (TooltipModeChooser.HasHoverMode())
            {
                hoverTrigger.TooltipTriggered += ITooltipTrigger_TooltipTriggered;
                hoverTrigger.TooltipExpired += ITooltipTrigger_TooltipExpired;
                Destroy(pressTrigger);
            }
            else
            {
                pressTrigger.TooltipTriggered += ITooltipTrigger_TooltipTriggered;
                pressTrigger.TooltipExpired += ITooltipTrigger_TooltipExpired;
                Destroy(hoverTrigger);
            }
        }


        // ---- INTERNAL ----

        private void ITooltipTrigger_TooltipTriggered(object sender, EventArgs e)
        {
            // The key is localized at display time.
            tooltipOutput.PublishTooltip(TranslationLocator.Translator.LocalizeKey(tooltipMessage));
        }

        private void ITooltipTrigger_TooltipExpired(object sender, EventArgs e)
        {
            tooltipOutput.Clear();
        }


        // ---- HELPERS ----

        void OnValidate()
        {
        }
    }
}
