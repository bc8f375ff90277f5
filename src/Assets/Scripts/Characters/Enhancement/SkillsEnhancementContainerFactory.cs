/*
 * Unity component holding the skills data asset; it builds a skills container for the located
 * player with the caller's points tracker.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class SkillsEnhancementContainerFactory : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Skills enhancement data")]
        private SkillsEnhancementData enhancementData;
        public SkillsEnhancementContainer MakeSkillsEnhancementContainer(IEnhancementPointsTracker pointsTracker)
        {
            return new SkillsEnhancementContainer(PlayerLocator.GetPlayer(), pointsTracker, enhancementData);
        }
        private void OnValidate()
        {
            
        }
    }
}
