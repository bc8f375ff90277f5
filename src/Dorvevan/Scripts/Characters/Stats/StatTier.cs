/*
 * Describes one tier of a stat as a level, a numeric modifier and a localization key for its
 * description, all filled by Unity serialization.
 */
using UnityEngine;

using Vellezo.Dorvevan.Interface.Localization;

namespace Vellezo.Dorvevan.Characters.Stats {
    /// <summary>
    /// Stat tier holding a localized string description
    /// </summary>
    [System.Serializable]
    public class StatTier {
        [SerializeField]
        private int level;
        [SerializeField]
        private float modifier;
        [SerializeField]
        private string description;

        public int Level {
            get {
                return level;
            }
        }

        public float Modifier {
            get {
                return modifier;
            }
        }

        /// <summary>
        /// Looks up the key through the given localizer on every call; nothing is cached.
        /// </summary>
        public string GetLocalizedDescription(ILocalizer translator) {
            return translator.LocalizeKey(description);
        }
    }
}
