/*
 * Picks one ending narration for a foraging session, starts it, and then ends the session through
 * MainForaging.Close. It listens to ForagingData's SuppliesFull and TimeOver events and to the
 * static BackToStartListener.BackToStart event. SuppliesFull only sets a flag, which the leaving
 * and time-out branches read later. Leaving with full supplies ends the session at once with the
 * success narration; leaving earlier first opens a modal confirm whose OkAction runs the ending.
 * Time running out first dispatches a localized alert, and the ending runs from that alert's
 * callback.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Common;
using Vellezo.Dorvevan.Common.Confirms;
using Vellezo.Dorvevan.Dialogue;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Management.Alerts;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
    /// <summary>
    /// Catches different ending conditions in foraging and triggers narration accordingly.
    /// </summary>
    public class ForagingFinishHandler : MonoBehaviour
    {
        [SerializeField]
        private ForagingData foragingData;
        [SerializeField]
        private MainForaging mainForagingManager;

        [Space(10)]
        [Header("Endings")]
        [SerializeField]
        [Tooltip("This narration will be launched in case of success")]
        private Narration Ok;
        [SerializeField]
        [Tooltip("Launched when time runs out, but enough supplies were collected")]
        private Narration TimeOut;
        [SerializeField]
        [Tooltip("Launched when time runs out and an insufficient quantity of supplies was collected")]
        private Narration TimeOutIncomplete;
        [SerializeField]
        [Tooltip("Launched when time runs out and a scarce quantity of supplies was collected")]
        private Narration TimeOutVeryIncomplete;
        [SerializeField]
        [Tooltip("Launched when the player leaves the map before collecting enough supplies")]
        private Narration LeftTooSoon;
        [SerializeField]
        [Tooltip("Launched when the player leaves the map and he collected a scarce quantity of supplies, or none at all")]
        private Narration LeftWayTooSoon;
        [SerializeField]
        private string timeUpLocKey;
        [SerializeField]
        [Tooltip("Display time of the time is over alert")]
        private float TimeIsOverDisplayTime;

        [Space(10)]
        [Header("Leaving map confirm")]
        [SerializeField]
        private ModalConfirmFactory confirmFactory;
        [SerializeField]
        private ConfirmData leavingTooSoonConfirmData;

        /// <summary>
        /// Set to true by SuppliesFull and reset only in Awake. It decides between the success
        /// ending and the incomplete endings on both the leaving path and the time-out path.
        /// </summary>
        private bool suppliesFull;

        private void Awake()
        {
            suppliesFull = false;
            // Each subscription here has a matching removal in OnDestroy. BackToStart is static,
            // so without that removal it would keep calling this handler after the object is
            // destroyed.
            foragingData.TimeOver += ForagingData_TimeOver;
            foragingData.SuppliesFull += ForagingData_SuppliesFull;
            BackToStartListener.BackToStart += BackToStartListener_BackToStart;
        }

        private void OnDestroy()
        {
            foragingData.TimeOver -= ForagingData_TimeOver;
            foragingData.SuppliesFull -= ForagingData_SuppliesFull;
            BackToStartListener.BackToStart -= BackToStartListener_BackToStart;
        }

        private void ForagingData_SuppliesFull(object sender, EventArgs e)
        {
            suppliesFull = true;
        }

        private void BackToStartListener_BackToStart(object sender, EventArgs e)
        {
            // With full supplies no confirm is shown: the success narration starts and the session
            // closes right away.
            if (suppliesFull)
            {
                Ok.StartNarration();
                Finish();
            }
            else
            {
                // If the factory reports this confirm as stopped, the leave request is ignored and
                // no ending runs.
                if (confirmFactory.IsConfirmStopped(leavingTooSoonConfirmData))
                {
                    return;
                }

                ConfirmInitializer confirmInit = new ConfirmInitializer(leavingTooSoonConfirmData);

                // Performance is checked when the leave request arrives, not when the confirm is
                // accepted, so the OkAction chosen here is fixed at this moment.
                if (foragingData.IsVeryPoorPerformance)
                {
                    // left way too soon narration
                    confirmInit.OkAction = () =>
                    {
                        LeftWayTooSoon.StartNarration();
                        Finish();
                    };
                }
                else
                {
                    // left too soon narration
                    confirmInit.OkAction = () =>
                    {
                        LeftTooSoon.StartNarration();
                        Finish();
                    };
                }

                confirmFactory.MakeModalConfirm(confirmInit);
            }
        }

        private void ForagingData_TimeOver(object sender, EventArgs e)
        {
            // HandleTimeOver is passed as the alert's callback, so the ending narration waits for
            // the alert, which gets TimeIsOverDisplayTime as its display time.
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(timeUpLocKey), HandleTimeOver, TimeIsOverDisplayTime);
        }

        private void HandleTimeOver()
        {
            // The checks run in order: full supplies gives TimeOut (not Ok), then very poor
            // performance gives TimeOutVeryIncomplete, and anything else gives TimeOutIncomplete.
            if (suppliesFull)
            {
                TimeOut.StartNarration();
            }
            else if (foragingData.IsVeryPoorPerformance)
            {
                TimeOutVeryIncomplete.StartNarration();
            }
            else
            {
                TimeOutIncomplete.StartNarration();
            }

            Finish();
        }

        /// <summary>
        /// Each ending path calls this after starting its narration; Close destroys the foraging
        /// object, which raises MainForaging.ForagingFinished.
        /// </summary>
        private void Finish()
        {
            mainForagingManager.Close();
        }
    }
}
