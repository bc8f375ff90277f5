using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Dorvevan.Manual.Tooltips
{
    /// <summary>
    /// Trigger for non-touch tooltips.
    /// </summary>
    public class HoverTooltipTrigger : MonoBehaviour, ITooltipTrigger, IPointerEnterHandler, IPointerExitHandler
    {
        // Fields

        [SerializeField]
        [Tooltip("Tooltip delay in seconds")]
        private float delay;

        // Time interval for checking position of the pointer
        private float trackPointerInterval;

        // Whether the trigger has been launched
        private bool launched;

        // Tooltip launch coroutine
        private Coroutine launchCoroutine;


        // ---- EVENTS ----

        public event EventHandler TooltipTriggered;
        public event EventHandler TooltipExpired;


        // ---- EXTERNAL ----

        /// <summary>
        /// Sets the delay of the tooltip.
        /// </summary>
        /// <param name="delay">Delay in seconds</param>
        public void SetDelay(float delay)
        {
            this.delay = delay;
            // The polling interval is derived from the delay, so it must be refreshed whenever the
            // delay changes.
            RefreshTrackPointerInterval();
        }


        // ---- INTERNAL ----

        /// <summary>
        /// Set up prior to launch.
        /// </summary>
        public void OnPointerEnter(PointerEventData eventData)
        {
            // The handle is kept so TrackPointer can stop and restart this coroutine.
            launchCoroutine = StartCoroutine(TooltipLaunch());

            // TooltipLaunch() interruption thanks to TrackPointer() (which ends unless
            // delay is set to 0) is effective only when fully executing the method
            // (tooltip is shown with some delay). If the tooltip is being shown with
            // no delay (which currently happens only if delay has been forcefully set
            // to 0 externally) the next branch should step to utilize a different logic.
            if (delay > 0f)
            {
                StartCoroutine(TrackPointer());
            }
        }

        /// <summary>
        /// Set up after pointer exit.
        /// </summary>
        public void OnPointerExit(PointerEventData eventData)
        {
            // Stops both the launch and the tracking coroutines, since TrackPointer otherwise
            // loops while the application plays. Expiry is raised even if the tooltip never
            // launched.
            StopAllCoroutines();
            ExpireTrigger();
        }

        
        private void Awake()
        {
            launched = false;
            RefreshTrackPointerInterval();
        }

        /// <summary>
        /// Launcher of the tooltip taking into account the delay.
        /// </summary>
        private IEnumerator TooltipLaunch()
        {
            // WaitForSeconds uses scaled time, so a time scale of 0 holds the launch back.
            yield return new WaitForSeconds(delay);
            LaunchTrigger();
        }

        /// <summary>
        /// Tracks pointer's position for interfering the currently running launch coroutine
        /// if the pointer moves. It allows keeping the delay on the tooltip even after
        /// changing the button being pointed.
        /// </summary>
        private IEnumerator TrackPointer()
        {
            Vector3 initialMousePos = Input.mousePosition;
            bool launchInterrupted = false;

            while (Application.isPlaying)
            {
                yield return new WaitForSeconds(trackPointerInterval);
                // Any movement cancels the pending launch. A restart happens only after a full
                // interval with no movement.
                if (Input.mousePosition != initialMousePos)
                {
                    // Interrupts the launch coroutine and restarts it
                    // with the pointer's new position
                    StopCoroutine(launchCoroutine);
                    // Expires only a shown tooltip, so a launch that was still pending raises no
                    // expiry.
                    if (launched)
                    {
                        ExpireTrigger();
                    }
                    initialMousePos = Input.mousePosition;
                    launchInterrupted = true;
                } else if (launchInterrupted)
                {
                    launchInterrupted = false;
                    // The full delay restarts from the rest position. For example, with a 1 s
                    // delay the tooltip appears about 1.1 s after the pointer stops: one 0.1 s
                    // poll plus the delay.
                    launchCoroutine = StartCoroutine(TooltipLaunch());
                }
            }
                
        }

        
        private void LaunchTrigger()
        {
            // Set before the event is raised, so TrackPointer treats the tooltip as shown even
            // when nothing is subscribed.
            launched = true;

            if (TooltipTriggered == null)
            {
                return;
            }
            TooltipTriggered(this, null);
        }

        private void ExpireTrigger()
        {
            launched = false;

            if (TooltipExpired == null)
            {
                return;
            }
            TooltipExpired(this, null);
        }

        private void RefreshTrackPointerInterval()
        {
            // The pointer is sampled ten times per delay. For example, a 0.5 s delay polls every
            // 0.05 s.
            trackPointerInterval = delay * 0.1f;
        }
        
    }
}
