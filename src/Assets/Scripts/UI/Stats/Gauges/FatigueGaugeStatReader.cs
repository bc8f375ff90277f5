/*
 * Feeds a gauge with progress through the current fatigue level rather than total fatigue. It
 * re-raises the stat set's FatigueChanged as StatChanged, carrying that progress. LoadStats has to
 * come before UnoadStats, which drops both the subscription and the stats.
 */
using Vellezo.Dorvevan.Characters.Stats;
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Combat.UI.Stats.Gauges
{
    public class FatigueGaugeStatReader : MonoBehaviour, IGaugeStatsReader
    {
        private StatSet currentFighterStats;

        public float CurrentStatValue 
        { 
            get
            {
                // This is the fatigue above the start of the current level. With level size 100,
                // level 2 and fatigue 250, the value is 50; with no stats it is 0.
                if (currentFighterStats != null)
                    return currentFighterStats.Fatigue - (currentFighterStats.GetFatigueLevelSize() * currentFighterStats.GetFatigueLevel());
                return 0;
            } 
        }

        public float StatMax
        {
            get 
            {
                if (currentFighterStats != null)
                {
                    // Below the top level, the max is one level's size, so 50 reads as half full.
                    // At the top level, the max grows with the value: 50 over 150 gives a third,
                    // and the gauge approaches full without reaching it.
                    if (currentFighterStats.GetFatigueLevel() < StatSet.MaxFatigueLevel)
                        return currentFighterStats.GetFatigueLevelSize();
                    else
                        return currentFighterStats.GetFatigueLevelSize() + CurrentStatValue;
                }
                return 0;
            }
        }

        public event EventHandler<float> StatChanged;

        public void LoadStats(StatSet fighterStats)
        {
            currentFighterStats = fighterStats;

            currentFighterStats.FatigueChanged += CurrentFighterStats_FatigueChanged;
        }

        public void UnoadStats()
        {
            currentFighterStats.FatigueChanged -= CurrentFighterStats_FatigueChanged;

            currentFighterStats = null;
        }

        private void CurrentFighterStats_FatigueChanged(object sender, EventArgs e)
        {
            if (StatChanged != null)
                StatChanged(this, CurrentStatValue);
        }
    }
}
