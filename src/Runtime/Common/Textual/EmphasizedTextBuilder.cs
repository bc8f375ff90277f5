using System.Text;
using UnityEngine;

namespace Vellezo.Dorvevan.Common.Textual
{
    /// <summary>
    /// An EmphasizedTextBuilder. Can emphasize a text by surrounding it with the defined Strings.
    /// </summary>
    [CreateAssetMenu(fileName = "TextEmphasizer", menuName = "Dorvevan/Utils/TextEmphasizer")]
    public class EmphasizedTextBuilder : ScriptableObject
    {
        [SerializeField, Tooltip("String used at beginning of the text, in order to highlight it")]
        private string highlighterBeginning;
        [SerializeField, Tooltip("String used at end of the text, in order to highlight it")]
        private string highlighterEnd;

        /// <summary>
        /// Highlights a text, by surrounding it with pre-defined strings
        /// </summary>
        /// <param name="baseText">The text to be highlighted</param>
        /// <returns>The resulting newText</returns>
        public string EmphasizeText(string baseText)
        {
            // With beginning "<b>" and end "</b>", "Sword" becomes "<b>Sword</b>". A null
            // beginning, end or base text adds nothing.
            StringBuilder newText = new StringBuilder(highlighterBeginning);
            newText.Append(baseText);
            newText.Append(highlighterEnd);
            return newText.ToString();
        }

        /// <summary>
        /// Highlights a value, by surrounding its text with pre-defined strings
        /// </summary>
        /// <param name="baseValue">The value to be highlighted</param>
        /// <returns>The resulting newText</returns>
        public string EmphasizeText(int baseValue)
        {
            // Formats the number with its default ToString before wrapping it, so 42 becomes
            // "<b>42</b>" with the markers above.
            return EmphasizeText(baseValue.ToString());
        }
    }
}
