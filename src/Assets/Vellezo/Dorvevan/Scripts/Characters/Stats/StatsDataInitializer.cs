/*
 * Supplies the starting Mood and Virtue for a character from an asset, which StatSet reads in
 * RestoreAll when it is built or restored.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Stats {
    /// <summary>
    /// Initial Character Stat values
    /// </summary>
    [CreateAssetMenu(fileName = "CommonInitialStats", menuName = "Dorvevan/Character/InitialStats")]
    public class StatsDataInitializer : ScriptableObject, IStatsDataInitializer {
        /// <summary>
        /// Range keeps inspector values within StatSet's bounds, and the StatSet setters clamp to
        /// those bounds again.
        /// </summary>
        [Range(StatSet.MinMood, StatSet.MaxMood), SerializeField] private int mood;
        [Range(StatSet.MinVirtue, StatSet.MaxVirtue), SerializeField] private int virtue;

        public int Mood {
            get {
                return mood;
            }
        }
        public int Virtue {
            get {
                return virtue;
            }
        }
    }
}
