/*
 * Shows eight attributes as text and marks quickness and awareness with a penalty color when their
 * value is below their plain value. The first time each of those two texts is set, its original
 * color is cached so it can be restored once the penalty is gone. HideNonCombatAttributes
 * deactivates the intellect and charisma texts.
 */
using System.Collections.Generic;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class TextAttributesDisplay : MonoBehaviour, IAttributesDisplay
    {
        [SerializeField] private Text txtStrength = default;
        [SerializeField] private Text txtEndurance = default;
        [SerializeField] private Text txtConstitution = default;
        [SerializeField] private Text txtQuickness = default;
        [SerializeField] private Text txtCoordination = default;
        [SerializeField] private Text txtCharisma = default;
        [SerializeField] private Text txtAwareness = default;
        [SerializeField] private Text txtIntellect = default;

        [SerializeField] private Color eqPenaltyColor = default;

        /// <summary>
        /// Maps each penalty-checked Text to the color it had before any penalty color was applied.
        /// </summary>
        private readonly Dictionary<Text, Color> plainColors = new Dictionary<Text, Color>();


        public void SetStrength(int value) => SetText(txtStrength, value);
        public void SetEndurance(int value) => SetText(txtEndurance, value);
        public void SetConstitution(int value) => SetText(txtConstitution, value);
        public void SetQuickness(int value, int valuePlain) => SetEqInfluencedText(txtQuickness, value, valuePlain);
        public void SetCoordination(int value) => SetText(txtCoordination, value);
        public void SetCharisma(int value) => SetText(txtCharisma, value);
        public void SetAwareness(int value, int valuePlain) => SetEqInfluencedText(txtAwareness, value, valuePlain);
        public void SetIntellect(int value) => SetText(txtIntellect, value);

        public void HideNonCombatAttributes()
        {
            txtIntellect.gameObject.SetActive(false);
            txtCharisma.gameObject.SetActive(false);
        }


        private void SetEqInfluencedText(Text txtAttr, int value, int valuePlain)
        {
            // Cached only once and before any recoloring, so the stored color is never the penalty
            // color itself.
            if (!plainColors.ContainsKey(txtAttr))
            {
                plainColors[txtAttr] = txtAttr.color;
            }

            // Only a strictly lower value counts. A value of 5 with a plain value of 7 shows the
            // penalty color, and a later call with 7 and 7 restores the cached color.
            if (value < valuePlain)
            {
                txtAttr.color = eqPenaltyColor;
            }
            else
            {
                txtAttr.color = plainColors[txtAttr];
            }

            SetText(txtAttr, value);
        }

        private void SetText(Text txtAttr, int value) => UIHelper.SetText(txtAttr, value);



        // Called when the script is loaded or a value is changed in the inspector (Called in the editor only).
        void OnValidate()
        {
            
        }
    }
}
