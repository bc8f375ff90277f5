/*
 * Shows the three fighter skills as text labels, behind the same interface as the slider display;
 * each setter hands its label and value to UIHelper.SetText.
 */
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Combat.Fighters.Details.UI
{
    public class TextFighterSkillsDisplay : MonoBehaviour, IFighterSkillsDisplay
    {
        [SerializeField] Text txtWeaponSkill = default;
        [SerializeField] Text txtDefenseSkill = default;
        [SerializeField] Text txtThrowingSkill = default;


        /// <summary>
        /// This class applies no range or clamping, unlike the slider version, so any integer is
        /// passed on as received.
        /// </summary>
        public void SetWeaponSkill(int skillValue)
        {
            UIHelper.SetText(txtWeaponSkill, skillValue);
        }

        public void SetDefenseSkill(int skillValue)
        {
            UIHelper.SetText(txtDefenseSkill, skillValue);
        }

        public void SetThrowingSkill(int skillValue)
        {
            UIHelper.SetText(txtThrowingSkill, skillValue);
        }


        void OnValidate()
        {
            
        }

    }
}
