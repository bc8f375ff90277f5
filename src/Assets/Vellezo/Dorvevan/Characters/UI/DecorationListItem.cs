/*
 * Shows one decoration row: its icon, its title localized through the current translator, and its
 * quantity, emphasized only when more than one is held.
 */
using Vellezo.Dorvevan.Characters.Decorations;
using Vellezo.Dorvevan.Common.Textual;
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Dorvevan.Characters.UI
{
    public class DecorationListItem : MonoBehaviour
    {
        [SerializeField]
        private Image icon;

        [SerializeField]
        private Text txtName;

        [SerializeField]
        private Text txtQuantity;

        /// <summary>
        /// Used only when the quantity exceeds one.
        /// </summary>
        [SerializeField]
        [Space(10)]
        private EmphasizedTextBuilder quantityEmphasizer;

        /// <summary>
        /// Called once right after the row is instantiated; until then the row shows its prefab
        /// defaults.
        /// </summary>
        public void SetDecoration(DecorationRow decorationRow)
        {
            this.icon.sprite = decorationRow.Decoration.Icon;

            this.txtName.text = TranslationLocator.Translator.LocalizeKey(decorationRow.Decoration.DecorationTitle);

            // A quantity of 1 or less clears the quantity text, so single decorations show no
            // count; e.g. quantity 4 passes "4" to the emphasizer.
            if (decorationRow.Quantity > 1)
            {
                this.txtQuantity.text = this.quantityEmphasizer.EmphasizeText(decorationRow.Quantity.ToString());
            }
            else
            {
                this.txtQuantity.text = string.Empty;
            }
        }

        private void OnValidate()
        {
        }
    }
}
