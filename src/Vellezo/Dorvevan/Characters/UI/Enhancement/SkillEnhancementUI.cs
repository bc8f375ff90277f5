/*
 * Toggle row for a skill enhancement that is either taken or not. Init shows the cost once and
 * wires the toggle to select or unselect the enhancement. When points change, toggles that are off
 * are made interactable only while the enhancement reports itself selectable.
 */
using Vellezo.Dorvevan.Characters.Enhancement;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI.Enhancement
{
    public class SkillEnhancementUI : MonoBehaviour, IEnhancementUI
    {
        #region UI
        [SerializeField]
        private Text txtCost;

        [SerializeField]
        private Toggle toggle;
        #endregion

        private SkillEnhancement enhancement;

        public void Init(SkillEnhancement enhancementHandler)
        {
            enhancement = enhancementHandler;

            toggle.onValueChanged.AddListener(ToggleSelected);
            
            // Cost is written only once here and is not updated on refresh.
            txtCost.SetText(enhancement.GetCost());

            Refresh();
        }

        public void PointsAvailableChanged()
        {
            Refresh();
        }

        /// <summary>
        /// Unlike the armor options, switching this toggle off calls Unselect.
        /// </summary>
        private void ToggleSelected(bool isOn)
        {
            if (isOn)
            {
                enhancement.Select();
            }
            else
            {
                enhancement.Unselect();
            }
        }

        private void Refresh()
        {
            // A toggle that is on keeps its interactability, so a chosen enhancement can still be
            // switched off after points run low.
            if (!toggle.isOn)
            {
                toggle.interactable = enhancement.Selectable();
            }
        }

        private void OnValidate()
        {
        }
    }
}
