/*
 * Supplies stance against the fixed StatSet.MaxStance to a gauge and re-raises StanceChanged as
 * StatChanged with the stance read again. With no stats loaded, the value is 0 while the max stays
 * the constant, so the ratio is 0. UnoadStats needs a prior LoadStats.
 */
using Vellezo.Dorvevan.Characters.Stats;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Stats.Gauges
{
    public class StanceGaugeStatsReader : MonoBehaviour, IGaugeStatsReader
    {
        private StatSet currentFighterStats;

        public float CurrentStatValue => currentFighterStats?.Stance ?? 0;
        public float StatMax => StatSet.MaxStance;

        public event EventHandler<float> StatChanged;

        public void LoadStats(StatSet fighterStats)
        {
            currentFighterStats = fighterStats;

            currentFighterStats.StanceChanged += CurrentFighterStats_StanceChanged;
        }

        public void UnoadStats()
        {
            currentFighterStats.StanceChanged -= CurrentFighterStats_StanceChanged;

            currentFighterStats = null;
        }

        private void CurrentFighterStats_StanceChanged(object sender, float e)
        {
            if (StatChanged != null)
                StatChanged(this, CurrentStatValue);
        }
    }
}
