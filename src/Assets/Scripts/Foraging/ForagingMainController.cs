/*
 * Keeps the foraging screen from overlapping other game contexts. It registers with the game
 * context overseer for its whole lifetime, and the overseer switches it through StopContext and
 * BackToContext, which hide or show the canvas group and turn the mover off or on. Combat
 * deactivates the whole object while it runs and reactivates it when it ends. The player's death
 * destroys the object, which runs the unregistration in OnDestroy.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat;
using Vellezo.Dorvevan.Common;
using Vellezo.Dorvevan.Foraging.Movement;
using Vellezo.Dorvevan.Management;
using Vellezo.Dorvevan.Utils;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Foraging
{
    /// <summary>
    /// Prevents other game contexts from overlapping foraging one.
    /// </summary>
    public class ForagingMainController : MonoBehaviour, IGameContextController
    {
        [SerializeField]
        private CanvasGroup foragingCanvasGroup;
        [SerializeField]
        private ForagingMover mover;

        /// <summary>
        /// Re-enabling the mover resumes its Update-driven keyboard input; StopContext does the
        /// reverse, so hidden foraging takes no moves.
        /// </summary>
        public void BackToContext()
        {
            CanvasGroupManipulator.Show(foragingCanvasGroup);
            mover.enabled = true;
        }

        public void StopContext()
        {
            CanvasGroupManipulator.Hide(foragingCanvasGroup);
            mover.enabled = false;
        }

        private void Awake()
        {
            GameManagementLocator.GameContextOverseer.RegisterForagingController(this);
            Combat.Combat.Started += Combat_Started;
            Combat.Combat.Finished += Combat_Finished;
        }

        private void Start()
        {
            // Subscribed in Start rather than Awake; OnDestroy removes it through the same locator
            // call.
            PlayerLocator.GetPlayer().Died += Player_Died;
        }

        private void OnDestroy()
        {
            GameManagementLocator.GameContextOverseer.UnregisterForagingController();
            Combat.Combat.Started -= Combat_Started;
            Combat.Combat.Finished -= Combat_Finished;
            PlayerLocator.GetPlayer().Died -= Player_Died;
        }

        private void Player_Died(object sender, EventArgs e)
        {
            Destroy(gameObject);
        }

        private void Combat_Finished(object sender, EventArgs e)
        {
            gameObject.SetActive(true);
        }

        private void Combat_Started(object sender, EventArgs e)
        {
            // Deactivating the object does not run OnDestroy, so the static combat handlers stay
            // subscribed and Combat_Finished can still reactivate it.
            gameObject.SetActive(false);
        }
    }
}
