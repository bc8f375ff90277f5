/*
 * Reads one gauge stat from a loaded StatSet: its current value, its maximum and a change event
 * carrying a float.
 */
using Vellezo.Dorvevan.Characters.Stats;
using System;

namespace Vellezo.Dorvevan.Combat.UI.Stats.Gauges
{
    public interface IGaugeStatsReader
    {
        float CurrentStatValue { get; }
        float StatMax { get; }

        event EventHandler<float> StatChanged;

        void LoadStats(StatSet fighterStats);
        void UnoadStats();
    }
}
