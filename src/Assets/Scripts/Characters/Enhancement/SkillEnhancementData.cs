/*
 * Serializable cost and bonus pair for one skill enhancement, stored inside SkillsEnhancementData
 * and read by SkillEnhancement.
 */
using System;
using UnityEngine;

namespace Vellezo.Dorvevan.Characters.Enhancement
{
    [Serializable]
    public class SkillEnhancementData
    {
        [SerializeField]
        [Tooltip("Cost of the enhancement")]
        private int cost;
        [SerializeField]
        [Tooltip("Skill initial bonus if the enhancement is selected")]
        private int bonus;

        public int Cost => cost;

        public int Bonus => bonus;
    }
}
