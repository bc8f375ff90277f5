using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Stats {
    /// <summary>
    /// Initial Character Stat values
    /// </summary>
    [CreateAssetMenu(fileName = "CommonInitialStats", menuName = "Dorvevan/Character/InitialStats")]
    public class StatsDataInitializer : ScriptableObject, IStatsDataInitializer {
        [Range(0, 100), SerializeField] private int mood;
        [Range(-100, 100), SerializeField] private int virtue;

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
