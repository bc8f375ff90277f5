/*
 * A ScriptableObject asset holding six localization keys, a name and a description each for
 * health, stance and fatigue. They are exposed through read-only getters. StatsTooltipMaker reads
 * each pair and localizes it to build one entry per stat.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions.Data
{
    /// <summary>
    /// Definition of data for tooltips regarding information about combat stats.
    /// </summary>
    public class StatsTooltipData : ScriptableObject
    {
        /// <summary>
        /// Each string is a localization key, not display text, because the maker passes it to
        /// LocalizeKey.
        /// </summary>
        [SerializeField]
        private string healthName;

        [SerializeField]
        private string healthDescription;

        [SerializeField]
        private string stanceName;

        [SerializeField]
        private string stanceDescription;

        [SerializeField]
        private string fatigueName;

        [SerializeField]
        private string fatigueDescription;

        

        /// <summary>
        /// The getters have no setters, so the values change only by editing the asset.
        /// </summary>
        public string HealthName
        {
            get
            {
                return healthName;
            }
        }

        public string HealthDescription
        {
            get
            {
                return healthDescription;
            }
        }

        public string StanceName
        {
            get
            {
                return stanceName;
            }
        }

        public string StanceDescription
        {
            get
            {
                return stanceDescription;
            }
        }

        public string FatigueName
        {
            get
            {
                return fatigueName;
            }
        }

        public string FatigueDescription
        {
            get
            {
                return fatigueDescription;
            }
        }

        // ---- HELPERS ----

        private void OnValidate()
        {
        }
    }
}
