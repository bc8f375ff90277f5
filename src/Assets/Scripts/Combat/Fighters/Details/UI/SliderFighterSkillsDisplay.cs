/*
 * Shows a fighter's weapon, defense and throwing skills as three sliders. Awake gives every slider
 * the range from the character limits asset, and from then on the public setters write raw skill
 * values straight into the matching slider.
 */
using Vellezo.Dorvevan.Combat.Settings;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    public class SliderFighterSkillsDisplay : MonoBehaviour, IFighterSkillsDisplay
    {
        [Header("Sliders")]
        [SerializeField] Slider sldWeaponSkill;
        [SerializeField] Slider sldDefenseSkill;
        [SerializeField] Slider sldThrowingSkill;

        [Space(10)]
        [Header("Configuration")]
        [SerializeField] CharacterLimitsSettings characterLimits = default;

        // ---
        // PUBLIC METHODS
        // ---
        public void SetWeaponSkill(int skillValue)
        {
            // Unity's Slider clamps an assigned value into the range set in InitSlider, so a skill
            // above the configured maximum shows as a full bar and one below the minimum shows as
            // an empty bar.
            sldWeaponSkill.value = skillValue;
        }

        public void SetDefenseSkill(int skillValue)
        {
            sldDefenseSkill.value = skillValue;
        }

        public void SetThrowingSkill(int skillValue)
        {
            sldThrowingSkill.value = skillValue;
        }

        // ---
        // PRIVATE/PROTECTED METHODS
        // ---
        void SetSlider(Slider sldSkill, int value)
        {
            sldSkill.value = value;
        }


        void Awake()
        {
            InitSlider(sldWeaponSkill);
            InitSlider(sldDefenseSkill);
            InitSlider(sldThrowingSkill);
        }

        void InitSlider(Slider sldSkill)
        {
            // Precondition: characterLimits must be assigned in the inspector, because all three
            // sliders take their bounds from it.
            sldSkill.minValue = characterLimits.MinValue;
            sldSkill.maxValue = characterLimits.MaxValue;
        }


        void OnValidate()
        {
            
        }
    }
}
