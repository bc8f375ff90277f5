/*
 * Read-only asset holding three designer-entered skill thresholds, exposed only through getters.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Achievements
{
    public class SkillAchievementSettings : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Req for average professional skill level")]
        private int averageProfessional;
        [SerializeField]
        [Tooltip("Req for excellent skill level")]
        private int excellent;
        [SerializeField]
        [Tooltip("Req for world-class skill level")]
        private int worldClass;

        public int AverageProfessional
        {
            get
            {
                return averageProfessional;
            }
        }

        public int Excellent
        {
            get
            {
                return excellent;
            }
        }

        public int WorldClass
        {
            get
            {
                return worldClass;
            }
        }

        /// <summary>
        /// Unity calls this when inspector values change. It is empty, so the three thresholds are
        /// used exactly as entered, with no ordering between them enforced.
        /// </summary>
        private void OnValidate()
        {
        }
    }
}
