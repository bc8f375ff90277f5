/*
 * Holds the ratios, each 0 to 1 in the inspector, by which PlayerSkillSet scales short sword skill
 * into long sword, polearm and axe/mace skills; 0.5 halves it.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Skills
{

    [CreateAssetMenu(fileName = "ShortSwordSkillComparison", menuName = "Dorvevan/Single/Character/Skills/ShortSwordComparison")]
    public class SkillsShortSwordComparison : ScriptableObject
    {
        [SerializeField]
        [Range(0f, 1f)]
        private float longSword;
        [SerializeField]
        [Range(0f, 1f)]
        private float polearm;
        [SerializeField]
        [Range(0f, 1f)]
        private float axeMace;

        public float LongSword => this.longSword;
        public float Polearm => this.polearm;
        public float AxeMace => this.axeMace;

    }

}
