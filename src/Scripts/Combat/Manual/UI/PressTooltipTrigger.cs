/*
 * A touch-style tooltip trigger. Pressing the pointer down raises TooltipTriggered and releasing
 * it raises TooltipExpired, so the tooltip lasts only while the press is held. Both events pass
 * this trigger as the sender and null arguments.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Trigger for touch tooltips.
    /// </summary>
    public class PressTooltipTrigger : MonoBehaviour, ITooltipTrigger, IPointerDownHandler, IPointerUpHandler
    {
        // ---- EVENTS ----

        public event EventHandler TooltipTriggered;
        public event EventHandler TooltipExpired;


        // ---- INTERNAL ----

        /// <summary>
        /// Launches tooltip
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            // If nothing is subscribed, the press is ignored.
            if (TooltipTriggered == null)
            {
                return;
            }
            TooltipTriggered(this, null);
        }

        /// <summary>
        /// Closes tooltip
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {
            // Same check as on press, for the expiry event.
            if (TooltipExpired == null)
            {
                return;
            }
            TooltipExpired(this, null);
        }
    }
}
