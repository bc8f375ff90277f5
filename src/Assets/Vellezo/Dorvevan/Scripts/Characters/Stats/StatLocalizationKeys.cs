/*
 * Holds, as a ScriptableObject asset, the localization keys for the names of the character stats,
 * set in the inspector and read back through read-only properties.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Stats {
    /// <summary>
    /// Stat ScriptableObject containing the localization keys of the Character Stat names
    /// </summary>
    public class StatLocalizationKeys : ScriptableObject {
        /// <summary>
        /// Values are key strings typed into the inspector; the getters below return them as
        /// stored, with no lookup or fallback.
        /// </summary>
        [SerializeField, Tooltip("Mood stat name")]
        private string mood;
        [SerializeField, Tooltip("Virtue stat name")]
        private string virtue;
        [SerializeField, Tooltip("Fatigue stat name")]
        private string fatigue;
        [SerializeField, Tooltip("Virtue stat name")]
        private string health;
        [SerializeField, Tooltip("Stance stat name")]
        private string stance;
        [SerializeField, Tooltip("Attitude stat name")]
        private string attitude;


        /// <summary>
        /// The properties have getters only, so keys change by editing the asset, not from code.
        /// </summary>
        public string Mood {
            get {
                return mood;
            }
        }
        public string Virtue {
            get {
                return virtue;
            }
        }
        public string Fatigue {
            get {
                return fatigue;
            }
        }
        public string Health {
            get {
                return health;
            }
        }
    }
}
