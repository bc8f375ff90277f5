/*
 * Keeps a health display on the same GameObject in step with the player's stats. Awake finds the
 * display, shows the current health and maximum, then subscribes to health changes, and each
 * change re-reads both values from the player.
 */
using Vellezo.Dorvevan.Characters;
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Monitoring
{
    [RequireComponent(typeof(IHealthDisplay))]
    public class HealthMonitor : MonoBehaviour
    {
        private IHealthDisplay healthDisplay;

        private void Awake()
        {
            healthDisplay = GetComponent<IHealthDisplay>();
            var playerStats = PlayerLocator.GetPlayer().Stats;
            UpdateDisplay(playerStats.Health, playerStats.MaxHealth);
            playerStats.HealthChanged += Stats_HealthChanged;
        }

        /// <summary>
        /// Fetches the player again through the locator to remove the handler that Awake added.
        /// </summary>
        private void OnDestroy()
        {
            PlayerLocator.GetPlayer().Stats.HealthChanged -= Stats_HealthChanged;
        }

        /// <summary>
        /// The event's integer is ignored. Health and MaxHealth are both re-read, so the display
        /// shows the current maximum alongside the new health.
        /// </summary>
        private void Stats_HealthChanged(object sender, int e)
        {
            var playerStats = PlayerLocator.GetPlayer().Stats;
            UpdateDisplay(playerStats.Health, playerStats.MaxHealth);
        }

        private void UpdateDisplay(int value, int maxValue)
        {
            healthDisplay.UpdateHealth(value, maxValue);
        }
    }
}
