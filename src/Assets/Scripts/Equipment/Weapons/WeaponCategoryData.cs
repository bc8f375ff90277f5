/*
 * Asset shared by weapons of one category: the skill used, reach limited to 0–6 in the Inspector
 * and handiness to 0–1; Weapon scales handiness by crafting quality and reads reach and skill
 * unchanged.
 */
using Vellezo.Dorvevan.Characters.Skills;
using UnityEngine;

namespace Vellezo.Dorvevan.Equipment.Weapons
{
    [CreateAssetMenu(fileName = "WeaponCategory", menuName = "Dorvevan/Equipment/Weapon/Category")]
    public class WeaponCategoryData : ScriptableObject
    {
        [SerializeField]
        private WeaponSkillType skillType;
        [Range(0, 6)]
        [SerializeField]
        private int reach;
        [Range(0, 1)]
        [SerializeField]
        private float handiness;

        public WeaponSkillType SkillType { get { return skillType; } }
        public int Reach { get { return reach; } }
        public float Handiness { get { return handiness; } }
    }
}
