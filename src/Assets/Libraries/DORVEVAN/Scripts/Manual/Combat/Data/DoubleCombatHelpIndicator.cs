/*
 * A combat help indicator with two localized components, rendered as "first vs second" after the
 * header and optionally followed by an asterisk. Both components are highlighted by the base
 * class's ProduceComponentText. The header is styled through ProduceHeaderText, and
 * ProduceFullText joins the header and the content with a single space.
 */
using Vellezo.Dorvevan.Interface.Localization;
using Vellezo.Dorvevan.Manual.Tooltips.CombatActions;
using UnityEngine;

namespace Vellezo.Dorvevan.Manual
{
    /// <summary>
    /// Double component indicator.
    /// </summary>
    [CreateAssetMenu(fileName = "DoubleCombatHelpIndicator", menuName = "Dorvevan/Combat/Help/IndicatorDouble")]
    public class DoubleCombatHelpIndicator : CombatHelpIndicator
    {
        [SerializeField]
        [Tooltip("Localization key of the second component of this indicator")]
        private string secondComponentLocKey;

        /// <summary>
        /// When this is set, " *" is appended to the content, so it ends up last in the full text.
        /// </summary>
        [SerializeField]
        private bool asterisk;

        /// <summary>
        /// For example, with components A and B and the asterisk set, the result is "&lt;header&gt;
        /// A vs B *", where the header and both components carry the colorant's styling.
        /// </summary>
        public override string ProduceText(ILocalizer translator, CombatTooltipColorant colorant)
        {
            // First component
            string firstComponentText = ProduceComponentText(firstComponentLocKey, translator, colorant);

            // Second component
            string secondComponentText = ProduceComponentText(secondComponentLocKey, translator, colorant);

            // Content text
            string contentText = $"{firstComponentText} vs {secondComponentText}";

            if (asterisk)
                contentText += " *";

            // Header text
            string headerText = ProduceHeaderText(translator, colorant);

            // Full text
            return ProduceFullText(headerText, contentText);
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
