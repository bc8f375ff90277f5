/*
 * Asset holding the cost and bonus entries for the two skill enhancements the skills container
 * builds.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    public class SkillsEnhancementData : ScriptableObject
    {
        [SerializeField]
        private SkillEnhancementData naturalSwordsman;
        [SerializeField]
        private SkillEnhancementData shieldMaster;

        public SkillEnhancementData NaturalSwordsman => naturalSwordsman;
        public SkillEnhancementData ShieldMaster => shieldMaster;
        private void OnValidate()
        {

        }
    }
}
