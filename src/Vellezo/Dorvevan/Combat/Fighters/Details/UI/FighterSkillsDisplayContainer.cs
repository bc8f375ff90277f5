using UnityEngine;

using Vellezo.Dorvevan.Characters;
using Vellezo.Dorvevan.Combat.Settings;
using Vellezo.Dorvevan.Combat.ScoreCalculators;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    [RequireComponent(typeof(IFighterSkillsDisplay))]
    public class FighterSkillsDisplayContainer : MonoBehaviour
    {
        [SerializeField] private CharacterLimitsSettings characterLimits;

        private IFighterSkillsDisplay skillsDisplay;

        public void DisplaySkills(ICharacter character)
        {
            float attackBase = CombatBaseValueCalculator.AttackBaseValue(character.Skills, character.Inventory);
            skillsDisplay.SetWeaponSkill(Mathf.RoundToInt(attackBase));

            float defenseBase = CombatBaseValueCalculator.DefenseBaseValue(character.Fighter,
                character.Attributes, character.Skills, character.Inventory, characterLimits.MaxValue);
            skillsDisplay.SetDefenseSkill(Mathf.RoundToInt(defenseBase));

            float throwBase = CombatBaseValueCalculator.ThrowBaseValue(character.Skills);
            skillsDisplay.SetThrowingSkill(Mathf.RoundToInt(throwBase));
        }

        private void Awake()
        {
            skillsDisplay = GetComponent<IFighterSkillsDisplay>();
        }

#if UNITY_EDITOR
        private void OnValidate()
        {
        }
#endif
    }
}
