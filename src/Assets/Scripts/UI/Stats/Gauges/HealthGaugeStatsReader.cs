/*
 * Supplies health and max health to a gauge and re-raises the stat set's HealthChanged as
 * StatChanged. With no stats loaded, both values read 0.
 */
using Vellezo.Dorvevan.Characters.Stats;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Stats.Gauges
{
    public class HealthGaugeStatsReader : MonoBehaviour, IGaugeStatsReader
    {
        private StatSet currentFighterStats;

        public float CurrentStatValue => currentFighterStats?.Health ?? 0;
        public float StatMax => currentFighterStats?.MaxHealth ?? 0;

        public event EventHandler<float> StatChanged;

        public void LoadStats(StatSet fighterStats)
        {
            currentFighterStats = fighterStats;

            currentFighterStats.HealthChanged += CurrentFighterStats_HealthChanged;
        }

        public void UnoadStats()
        {
            currentFighterStats.HealthChanged -= CurrentFighterStats_HealthChanged;

            currentFighterStats = null;
        }

        /// <summary>
        /// The event's own value is ignored. Health is read again from the stats, so the gauge gets
        /// the same figure that CurrentStatValue reports.
        /// </summary>
        private void CurrentFighterStats_HealthChanged(object sender, int e)
        {
            if (StatChanged != null)
                StatChanged(this, CurrentStatValue);
        }
    }
}
