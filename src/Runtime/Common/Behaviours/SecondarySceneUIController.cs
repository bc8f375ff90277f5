/*
 * Lets the game context overseer hide a secondary scene's UI and show it again, saving the game
 * each time it is shown. The controller registers with the overseer in Awake and subscribes to the
 * player's death in Start. OnDestroy undoes both, and a player death destroys the object.
 */
using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Management;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Common
{
    /// <summary>
    /// An IGameContextController for a secondary scene's UI, which destroys itself when the player dies
    /// </summary>
    public class SecondarySceneUIController : MonoBehaviour, IGameContextController
    {
        public void StopContext()
        {
            if (gameObject.activeSelf)
                gameObject.SetActive(false);
        }

        public void BackToContext()
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                // The save runs only on an actual reactivation, so repeated calls while the object
                // is active do not save.
                GameManagementLocator.GamePersistence.Save();
            }
        }

        private void Awake()
        {
            GameManagementLocator.GameContextOverseer.RegisterSecondaryUIController(this);
        }

        private void Start()
        {
            PlayerLocator.GetPlayer().Died += Player_Died;
        }

        private void OnDestroy()
        {
            GameManagementLocator.GameContextOverseer.UnregisterSecondaryUIController();
            PlayerLocator.GetPlayer().Died -= Player_Died;
        }

        private void Player_Died(object sender, EventArgs e)
        {
            Destroy(gameObject);
        }
    }
}
