/*
 * Writes the short sword, shield and javelin values of a skill set into three text fields through
 * UIHelper.SetText, the counterpart of DisplaySecondarySkills.
 */
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class DisplaySkills : MonoBehaviour
    {
        [SerializeField]
        [Header("Primary skills")]
        private Text txtShortSword;

        [SerializeField]
        private Text txtShield;

        [SerializeField]
        private Text txtJavelin;

        /// <summary>
        /// Each call rewrites all three fields from the given skills; nothing is kept between
        /// calls.
        /// </summary>
        public void Refresh(ISkillSet skills)
        {
            UIHelper.SetText(txtShortSword, skills.ShortSword);
            UIHelper.SetText(txtShield, skills.Shield);
            UIHelper.SetText(txtJavelin, skills.Javelin);
        }

        private void OnValidate()
        {
        }
    }
}
