/*
 * A ScriptableObject asset holding inspector-set thresholds for decoration achievements and an
 * overall score, exposed through read-only properties.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Achievements
{
    public class DecorationAchievementSettings : ScriptableObject
    {
        [SerializeField]
        private int championCups;

        [SerializeField]
        private int achillesCups;

        [SerializeField]
        private int siegeTowerMuralCrowns;

        [Header("Overall scores")]
        [SerializeField]
        [Tooltip("Score required for the On Olympos achievement")]
        private int onOlympusScore;

        /// <summary>
        /// Getters only, so runtime code reads these values but cannot change the asset through
        /// this class.
        /// </summary>
        public int ChampionCups => championCups;
        public int AchillesCups => achillesCups;
        public int SiegeTowerMuralCrowns => siegeTowerMuralCrowns;

        public int OnOlympusScore => onOlympusScore;

        void OnValidate()
        {

        }
    }
}
