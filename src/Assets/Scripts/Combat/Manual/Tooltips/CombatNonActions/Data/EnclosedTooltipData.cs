using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual.Tooltips.CombatNonActions.Data
{
    /// <summary>
    /// Definition of data for tooltips regarding information about the enclosed space reach.
    /// </summary>
    public class EnclosedTooltipData : ScriptableObject
    {
        [SerializeField]
        private SpatialSettings spatialSettings;

        [SerializeField]
        private string content;


        /// <summary>
        /// Exposes the serialized settings only through the ISpatialSettings interface.
        /// </summary>
        public ISpatialSettings SpatialSettings
        {
            get
            {
                return spatialSettings;
            }
        }

        /// <summary>
        /// A localization key whose text carries the REACH placeholder that EnclosedTooltipMaker
        /// fills.
        /// </summary>
        public string Content
        {
            get
            {
                return content;
            }
        }

    }
}
