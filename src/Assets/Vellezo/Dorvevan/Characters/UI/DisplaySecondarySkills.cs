/*
 * Writes the long sword, polearm and axe/mace values of a skill set into three text fields through
 * UIHelper.SetText, the counterpart of DisplaySkills.
 */
using Vellezo.Dorvevan.Characters.Skills;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class DisplaySecondarySkills : MonoBehaviour
	{
        [SerializeField]
        [Header("Secondary skills")]
        private Text txtLongSword;

        [SerializeField]
        private Text txtPolearm;

        [SerializeField]
        private Text txtAxeMace;

        /// <summary>
        /// Nothing is cached; call again after the skills change to update the fields.
        /// </summary>
        public void Refresh(ISkillSet skills)
        {
            UIHelper.SetText(txtLongSword, skills.LongSword);
            UIHelper.SetText(txtPolearm, skills.Polearm);
            UIHelper.SetText(txtAxeMace, skills.AxeMace);
        }

        private void OnValidate()
        {
        }
    }
}
