/*
 * Fills one list row with a localized character name, prefixed by an emphasized localized tag for
 * shared or wounded entries, and a quantity shown only when it is above one.
 */
using UnityEngine;
using UnityEngine.UI;

using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Common.Textual;
using Vellezo.Dorvevan.Common.UI;
using Vellezo.Dorvevan.Characters.Records;

namespace Vellezo.Dorvevan.Characters.UI
{
    /// <summary>
    /// Vanquished character name and quantity
    /// </summary>
    public class VanquishedListItem : MonoBehaviour
    {
        [SerializeField] private Text txtName;
        [SerializeField] private Text txtQuantity;

        [Space(10)]
        [SerializeField, Tooltip("Localization key for shared kills")]
        private string sharedLocKey;

        [Space(10)]
        [SerializeField, Tooltip("Localization key used for enemies left seriously wounded at the end of a combat")]
        private string woundedLocKey;

        [Space(10)]
        [SerializeField]
        private EmphasizedTextBuilder quantityEmphasizer;

        [SerializeField, Tooltip("Emphasizer used for non-standard (non-normal) vanquished types")]
        private EmphasizedTextBuilder nonStandardEmphasizer;

        /// <summary>
        /// Configure the entry with a character name and quantity
        /// </summary>
        public void SetVanquished(string nameLocKey, int quantity, VanquishedType vanquishedType)
        {
            // The plain localized name is written first so the switch below can prepend a tag to
            // it; any other VanquishedType keeps the plain name, since the switch has no default.
            txtName.text = TranslationLocator.Translator.LocalizeKey(nameLocKey);

            switch(vanquishedType)
            {
                case VanquishedType.Shared:
                    txtName.text = $"{nonStandardEmphasizer.EmphasizeText(TranslationLocator.Translator.LocalizeKey(sharedLocKey))} {txtName.text}";
                    break;
                case VanquishedType.Wounded:
                    txtName.text = $"{nonStandardEmphasizer.EmphasizeText(TranslationLocator.Translator.LocalizeKey(woundedLocKey))} {txtName.text}";
                    break;
            }
            

            // Quantities above one are emphasized, e.g. 3 becomes the emphasized text of "3"; 1, 0
            // or negative values clear the field, so a single entry shows no count.
            if (quantity > 1) {
                txtQuantity.text = quantityEmphasizer.EmphasizeText(quantity.ToString());
            } else {
                txtQuantity.text = string.Empty;
            }
        }

        private void OnValidate()
        {}
    }
}
